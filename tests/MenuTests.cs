/*
 * Drives the main menu, help, mode select and store scenes through a Session, then checks the
 * scene changes, shown labels, coin counts and printed side effects such as sounds, opened links
 * and service replies. MainMenu dismisses the rating pop-up that a fresh main menu shows. Coins
 * reads the number after "x" in a panel's coin label. Label returns the text after "label ",
 * quotes included.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		const string Menu = "UIRoot/Panel(MainMenu)/Image Button(";
		const string Store = "UIRoot/Panel(Store)/";
		/// <summary>
		/// Status is a whole command. Tests pass it last, so Label reads the purchase status line.
		/// </summary>
		const string Status = "show " + Store + "Label(PurchaseStaus)";

		/// <summary>The main menu with its rating pop-up declined.</summary>
		static Session MainMenu()
		{
			Session s = new Session("MainMenu");
			s.Run("click UIRoot/Panel(RatingPop)/Image Button(NeverRemind)");
			return s;
		}

		static int Coins(Session s, string panel)
		{
			// For example, `…/Label(Coins): label " x 0"` splits at the first "x" into ` 0"`,
			// which trims to 0. This works only because neither panel path nor "label" contains an
			// "x".
			return int.Parse(s.Run("show UIRoot/" + panel + "/Label(Coins)").Single().Split('x')[1].Trim('"', ' '));
		}

		/// <summary>
		/// The case-sensitive split skips "Label(" and cuts only at the first "label ". Its count
		/// of 2 keeps any later "label " inside the text intact.
		/// </summary>
		static string Label(List<string> shown) { return shown.Single().Split(new[] { "label " }, 2, System.StringSplitOptions.None)[1]; }

		[Fact]
		public void EveryMenuButtonReachesItsScene()
		{
			using (Session s = MainMenu())
			{
				var buttons = new[] { "Profile", "Store", "Help", "Multiplayer", "SinglePlayer", "CopsNRobbers" };
				var scenes = new[] { "ProfileScene", "StoreScene", "Help", "MultiplayerSelect", "SingleplayerSelect", "CRScene1" };
				for (int i = 0; i < buttons.Length; i++)
				{
					// Each click leaves the menu, so the menu is reloaded before every button. The
					// pop-up stays away because NeverRemind was chosen.
					s.Run("load MainMenu");
					Assert.Contains("scene " + scenes[i], s.Run("click " + Menu + buttons[i] + ")", "wait 1"));
				}
			}
		}

		[Fact]
		public void HelpGoesBackToTheMenuAndAModeLoadsItsRound()
		{
			using (Session s = new Session("Help"))
			{
				Assert.Contains("scene MainMenu", s.Run("click UIRoot/Panel(Help)/Image Button(Back)"));
				s.Run("load SingleplayerSelect");
				// The show runs before any wait, so it catches the loading label while ModSelect
				// is already hidden. FreeRun comes after one second.
				List<string> mod1 = s.Run("click UIRoot/Panel(ModSelect)/Image Button(Mod1)", "show");
				Assert.Contains("UIRoot(Loading)/Label(Loading): label \"Loading...\"", mod1);
				Assert.DoesNotContain(mod1, l => l.StartsWith("UIRoot/Panel(ModSelect)"));
				Assert.Contains("scene FreeRun", s.Run("wait 1"));
			}
		}

		[Fact]
		public void TheGiftPackLotteryAndSlotRulePanelsOpenAndClose()
		{
			using (Session s = MainMenu())
			{
				Assert.Contains("UIRoot/Panel(GiftPack)/Image Button(Close): button enabled", s.Run("click " + Menu + "GetGift)", "show"));
				Assert.Contains(Menu + "Lottery): button enabled", s.Run("click UIRoot/Panel(GiftPack)/Image Button(Close)", "show"));
				s.Run("click " + Menu + "Lottery)");
				Assert.Contains("UIRoot/Panel(SlotRule)/Image Button(Close): button enabled", s.Run("click UIRoot/Panel(Lottery)/Image Button(SlotRule)", "show"));
				Assert.Contains("UIRoot/Panel(Lottery)/Image Button(Start): button enabled", s.Run("click UIRoot/Panel(SlotRule)/Image Button(Close)", "show"));
				List<string> closed = s.Run("click UIRoot/Panel(Lottery)/Image Button(Close)", "show");
				Assert.DoesNotContain(closed, l => l.StartsWith("UIRoot/Panel(Lottery)"));
				Assert.Contains(Menu + "GetGift): button enabled", closed);
			}
		}

		[Fact]
		public void EachLotteryDrawShowsItsPrizeAndCreditsIt()
		{
			using (Session s = MainMenu())
			{
				s.Run("click " + Menu + "Lottery)");
				// Two draws in a row check that each prize is added on top of the previous one.
				for (int draw = 0; draw < 2; draw++)
				{
					int before = Coins(s, "Panel(Lottery)");
					string prize = Label(s.Run("click UIRoot/Panel(Lottery)/Image Button(Start)", "show UIRoot/Panel(Lottery)/Label(Prize)"));
					Assert.Matches("^\"You won [0-9]+ coins!\"$", prize);
					// For example, "\"You won 50 coins!\"" splits on spaces into "\"You", "won",
					// "50", …, so index 2 is the prize.
					Assert.Equal(before + int.Parse(prize.Split(' ')[2]), Coins(s, "Panel(Lottery)"));
				}
				s.Run("click UIRoot/Panel(Lottery)/Image Button(Close)", "click " + Menu + "Lottery)");
				// Closing and reopening the lottery clears the prize label to an empty string.
				Assert.Equal("\"\"", Label(s.Run("show UIRoot/Panel(Lottery)/Label(Prize)")));
			}
		}

		[Fact]
		public void TheRatingPopUpComesBackAfterLaterButNotAfterNeverOrRateNow()
		{
			using (Session s = new Session("MainMenu"))
			{
				Assert.Contains("UIRoot/Panel(RatingPop): active at (0.0, 0.0, 0.0) [UIPanel]", s.Run("find UIRoot/Panel(RatingPop)"));
				Assert.Contains(Menu + "Store): button enabled", s.Run("click UIRoot/Panel(RatingPop)/Image Button(RemindLater)", "show"));
				// After RemindLater, a reload finds the main menu panel inactive, which is the
				// same scene state a fresh start has.
				Assert.Contains("UIRoot/Panel(MainMenu): inactive at (0.0, 0.0, 0.0) [UIPanel]", s.Run("load MainMenu", "find UIRoot/Panel(MainMenu)"));
				Assert.Contains(s.Run("click UIRoot/Panel(RatingPop)/Image Button(RatingNow)"), l => l.StartsWith("open https://itunes.apple.com/"));
				Assert.Contains("UIRoot/Panel(RatingPop): inactive at (0.0, 0.0, 0.0) [UIPanel]", s.Run("load MainMenu", "find UIRoot/Panel(RatingPop)"));
			}
			// This is a separate session that declines with NeverRemind, after which a reload must
			// not bring the pop-up back either.
			using (Session s = MainMenu())
				Assert.Contains("UIRoot/Panel(RatingPop): inactive at (0.0, 0.0, 0.0) [UIPanel]", s.Run("load MainMenu", "find UIRoot/Panel(RatingPop)"));
		}

		[Fact]
		public void SharesAndOfferWallsAnswerAndPayNothing()
		{
			using (Session s = MainMenu())
			{
				List<string> said = s.Run("click " + Menu + "Facebook)", "click " + Menu + "Twitter)", "click " + Menu + "FreeCoins)",
					"click " + Menu + "GetCoins)", "click " + Menu + "GetGift)", "click UIRoot/Panel(GiftPack)/Image Button(Facebook)",
					"click UIRoot/Panel(GiftPack)/Image Button(Twitter)", "click UIRoot/Panel(GiftPack)/Image Button(Close)");
				// Eight clicks give six lines, because the GetGift and Close clicks print nothing.
				// No coins are earned by any of them.
				Assert.Equal(new[] { "facebook: nobody is signed in, nothing shared", "twitter: nobody is signed in, nothing shared",
					"sponsorpay: offer wall opened, no offers here", "sponsorpay: no coins earned",
					"facebook: nobody is signed in, nothing shared", "twitter: nobody is signed in, nothing shared" }, said);
				Assert.Equal(0, Coins(s, "Panel(MainMenu)"));
			}
		}

		[Fact]
		public void TheLeaderboardIsNotAvailableAndTheLocalOneFadesInAndOut()
		{
			using (Session s = MainMenu())
			{
				Assert.Equal(new[] { "gamecenter: leaderboard not available" }, s.Run("click " + Menu + "Leaderboard)"));
				// Right after opening, the Back button's background is at alpha 0.08. One second
				// later its line has no alpha part, meaning the fade-in is complete.
				Assert.Contains("UIRoot/Panel(LocalLeaderboard)/Image Button(Back)/Background: sprite BackBtn alpha 0.08",
					s.Run("click " + Menu + "LocalLeaderboard)", "show UIRoot/Panel(LocalLeaderboard)"));
				Assert.Contains("UIRoot/Panel(LocalLeaderboard)/Image Button(Back)/Background: sprite BackBtn", s.Run("wait 1", "show UIRoot/Panel(LocalLeaderboard)"));
				Assert.Contains("UIRoot/Panel(LocalLeaderboard): inactive at (0.0, 0.0, 0.0) [UIPanel, TweenAlpha]",
					s.Run("click UIRoot/Panel(LocalLeaderboard)/Image Button(Back)", "wait 0.1", "find UIRoot/Panel(LocalLeaderboard)"));
			}
		}

		[Fact]
		public void APurchaseFailsUnpaidThenClearsAndTheCoinsPanelOpens()
		{
			using (Session s = new Session("StoreScene"))
			{
				// Without a paid answer, the status goes from processing to failed within 1.5 s.
				Assert.Equal("\"Purchase processing...\"", Label(s.Run("click " + Store + "Image Button(Item1)", Status)));
				Assert.Equal("\"Purchase failed : Item1 not paid, no store account here\"", Label(s.Run("wait 1.5", Status)));
				// The failure is still shown at 6.5 s and cleared by 7.5 s.
				Assert.NotEqual("\"\"", Label(s.Run("wait 5", Status)));
				Assert.Equal("\"\"", Label(s.Run("wait 1", Status)));
				Assert.Empty(s.Run("show UIRoot/Panel(Coins)"));
				Assert.Contains("UIRoot/Panel(Coins)/Label(Coins): label \" x 0\"", s.Run("click " + Store + "Image Button(Coins)", "show UIRoot/Panel(Coins)"));
			}
		}

		[Fact]
		public void APurchaseStartedWhileAFailureShowsGetsItsOwnSixSeconds()
		{
			using (Session s = new Session("StoreScene"))
			{
				// Item1's failure is already showing at 5 s when Item2 is clicked.
				s.Run("click " + Store + "Image Button(Item1)", "wait 5");
				Assert.Equal("\"Purchase processing...\"", Label(s.Run("click " + Store + "Image Button(Item2)", Status)));
				// Five seconds later the status shows Item2's failure, so Item1's clearing did not
				// wipe the newer message.
				Assert.StartsWith("\"Purchase failed : Item2", Label(s.Run("wait 5", Status)));
			}
		}

		[Fact]
		public void APaidPurchaseSaysSoWithTheCoinSound()
		{
			using (Session s = new Session("StoreScene"))
			{
				// AnswerPaid is set before the click, so this purchase is answered as paid.
				BillingManager.AnswerPaid();
				List<string> paid = s.Run("click " + Store + "Image Button(Item3)", "wait 1.5", Status);
				Assert.Contains(Store + "Label(PurchaseStaus): label \"Purchase successful!\"", paid);
				Assert.Contains(paid, l => l.StartsWith("sound Director Coin"));
			}
		}

		[Fact]
		public void TheMenuShowsATipAndPlaysItsAmbientSounds()
		{
			using (Session s = MainMenu())
			{
				Assert.StartsWith("\"Tips: ", Label(s.Run("show UIRoot/Panel(MainMenu)/Label(Tips)")));
				// Within 30 seconds the menu plays its ambient sound. The show only adds a command
				// after the wait.
				Assert.Contains(s.Run("wait 30", "show UIRoot/Panel(MainMenu)/Label(Tips)"), l => l.StartsWith("sound Director MenuSound"));
			}
		}
	}
}
