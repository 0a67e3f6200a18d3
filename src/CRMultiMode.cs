/// <summary>
/// Transport of the cops-and-robbers round: Online is the GameKit peer-to-peer session, any other
/// value the Photon room.
/// </summary>
public enum CRMultiMode
{
	Online,
	PhotonCloud,
}
