/*
 * Checks the MoreGame scene: the main menu leads to it, its MainMenu button returns, and Download
 * and SendEmail each print an open line for a page or a mail link.
 */
using Xunit;

namespace Game.Tests
{
	public class MoreGameTests
	{
		const string Panel = "UIRoot/Panel(MoreGame)/";

		[Fact]
		public void TheMenuButtonLeadsToMoreGamesAndItsBackButtonReturns()
		{
			using (Session s = new Session("MainMenu"))
			{
				// A fresh main menu shows the rating pop-up, and RemindLater closes it.
				s.Run("click UIRoot/Panel(RatingPop)/Image Button(RemindLater)");
				Assert.Contains("scene MoreGame", s.Run("click UIRoot/Panel(MainMenu)/Image Button(MoreGame)"));
				Assert.Contains("scene MainMenu", s.Run("click " + Panel + "Image Button(MainMenu)"));
			}
		}

		[Fact]
		public void DownloadOpensTheOtherGamesPage()
		{
			using (Session s = new Session("MoreGame"))
				Assert.Contains(s.Run("click " + Panel + "Image Button(Download)"), l => l.StartsWith("open https://itunes.apple.com/"));
		}

		[Fact]
		public void SendEmailOpensAMail()
		{
			using (Session s = new Session("MoreGame"))
				Assert.Contains(s.Run("click " + Panel + "Image Button(SendEmail)"), l => l.StartsWith("open mailto:"));
		}
	}
}
