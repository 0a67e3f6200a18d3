/// <summary>
/// A player's rating for one round. The result panel shows the part after the underscore, so every
/// name keeps one.
/// </summary>
public enum GrowthGameRatingTag
{
	RatingTag_A,
	RatingTag_B,
	RatingTag_C,
	RatingTag_D,
	RatingTag_E,
	RatingTag_F,
	RatingTag_S,
}
