/*
 * Drives the profile scene's tabs, skin preview, equipment slots, growth rewards, nickname input,
 * skin export and upload view through a Session. It checks shown widgets, stored prefs, and values
 * read from GrowthManagerKit and UserDataKit. Several tests change coins, experience or statistics
 * directly through GrowthManagerKit, then click or reload so the scene shows the new values.
 * OpenSlots counts the Equipment panel lines that end in the WeaponCarryUnlocked sprite.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ProfileTests
	{
		const string P = "UIRoot/Panel(Profile)/", Skin = P + "Panel(Skin)/", Equip = P + "Panel(Equipment)/", Growth = P + "Panel(GrowthInfo)/";
		const string Card = P + "Panel(EquipmentScroll)/Weapons/Weapon(Clone)", Rows = P + "Panel(InfoScroll)/Reward(";

		static Session Profile() { return new Session("ProfileScene"); }

		static int OpenSlots(Session s)
		{
			// Each open carry slot prints one line ending in this sprite, so the count is the
			// number of open slots.
			return s.Run("show " + P + "Panel(Equipment)").Count(l => l.EndsWith("sprite WeaponCarryUnlocked"));
		}

		[Fact]
		public void TheTabsSwitchThePages()
		{
			using (Session s = Profile())
			{
				s.Run("click " + P + "Image Button(GrowthInfoPage)");
				// The tab just chosen shows its selected sprite, ending in "_S".
				Assert.Contains(P + "Image Button(GrowthInfoPage)/Background: sprite ProfileSkin_S", s.Run("show " + P + "Image Button(GrowthInfoPage)"));
				Assert.Contains(": active", s.Run("find " + P + "Panel(InfoScroll)")[0]);
				Assert.Contains(": inactive", s.Run("find " + P + "Panel(Skin)")[0]);
				s.Run("click " + P + "Image Button(EquipmentPage)");
				Assert.Contains(": inactive", s.Run("find " + P + "Panel(GrowthInfo)")[0]);
				Assert.Contains(P + "Image Button(EquipmentPage)/Background: sprite WeaponPageBtn_S", s.Run("show " + P + "Image Button(EquipmentPage)"));
				s.Run("click " + P + "Image Button(SkinPage)");
				Assert.StartsWith(Skin + "Label(SkinName)", s.Run("show " + P + "Panel(Skin)")[0]);
			}
		}

		[Fact]
		public void SkinsArePreviewedBothWaysAndOneIsSet()
		{
			using (Session s = Profile())
			{
				// One step left from the starting skin previews "Skin 28".
				s.Run("click " + Skin + "Image Button(LeftSkin)");
				Assert.Contains(Skin + "Label(SkinName): label \"Skin 28\"", s.Run("show " + Skin + "Label(SkinName)"));
				s.Run("click " + Skin + "Image Button(RightSkin)", "click " + Skin + "Image Button(RightSkin)");
				Assert.Contains(Skin + "Image Button(SetSkin)/Label: label \"Set\"", s.Run("show " + Skin + "Image Button(SetSkin)"));
				s.Run("click " + Skin + "Image Button(SetSkin)");
				Assert.Contains(Skin + "Image Button(SetSkin)/Label: label \"Equipped\"", s.Run("show " + Skin + "Image Button(SetSkin)"));
				// Setting a skin stores it as CurSettedSkin and puts the matching hat material on
				// the model.
				Assert.Contains("CurSettedSkin = Skin2", s.Run("prefs"));
				Assert.Equal("Hat2", GameObject.Find("RoleModel/Hat").renderer.material.name);
			}
		}

		[Fact]
		public void TappedCardsFillAndEmptyTheCarrySlots()
		{
			using (Session s = Profile())
			{
				// Cards #5 and #6 are tapped in turn. Slot2 ends up with the M4, and card #6
				// carries no equipped mark.
				s.Run("click " + P + "Image Button(EquipmentPage)", "click " + Card + "#5", "click " + Card + "#6");
				Assert.Contains(Equip + "Slot2/Sprite(Logo): sprite M4Logo", s.Run("show " + Equip + "Slot2"));
				Assert.DoesNotContain(s.Run("show " + Card + "#6"), l => l.Contains("Sprite(Equipped)"));
				// After the bare card and #6 are tapped, #6 is marked equipped, Slot2 shows the
				// AK47, and the stored list is "M4,AK47".
				s.Run("click " + Card, "click " + Card + "#6");
				Assert.Contains(Card + "#6/Sprite(Equipped): sprite WeaponEquipped", s.Run("show " + Card + "#6"));
				Assert.Contains(Equip + "Slot2/Sprite(Logo): sprite AK47Logo", s.Run("show " + Equip + "Slot2"));
				Assert.Contains("EquippedWeapons = M4,AK47", s.Run("prefs"));
			}
		}

		[Fact]
		public void ASlotIsUnlockedForCoinsOnlyWhenTheyAreEnough()
		{
			using (Session s = Profile())
			{
				s.Run("click " + P + "Image Button(EquipmentPage)", "click " + Equip + "Slot3", "wait 0.5");
				// With the starting coins, the unlock button for Slot3 is disabled.
				Assert.Contains(P + "Panel(UnlockTip)/Image Button(Unlock): button disabled", s.Run("show " + P + "Panel(UnlockTip)"));
				GrowthManagerKit.AddCoins(600);
				s.Run("click " + P + "Panel(UnlockTip)/Image Button(Cancel)", "wait 0.5", "click " + Equip + "Slot3", "wait 0.5");
				// The tip is reopened after 600 coins are added, so it reflects the new balance.
				// Unlocking costs 500, leaving 600 − 500 = 100.
				Assert.Contains("Manually Unlock: Purchase 500 Coins", s.Run("show " + P + "Panel(UnlockTip)/Label(UnlockTip)")[0]);
				s.Run("click " + P + "Panel(UnlockTip)/Image Button(Unlock)", "wait 0.5");
				Assert.Equal(3, OpenSlots(s));
				Assert.Contains(P + "Label(Coins): label \" X 100\"", s.Run("show " + P + "Label(Coins)"));
				Assert.Contains(": inactive", s.Run("find " + P + "Panel(UnlockTip)")[0]);
			}
		}

		[Fact]
		public void AnHonorRewardThatCanBeGotPaysAndMovesOn()
		{
			using (Session s = Profile())
			{
				GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalHeadshotKill, 12);
				s.Run("click " + P + "Image Button(GrowthInfoPage)");
				// No two-kill progress was set, so clicking its Get button prints a line saying
				// the button is disabled.
				Assert.Contains("is disabled", s.Run("click " + Rows + "tTotalTwoKill)/Image Button(Get)")[0]);
				s.Run("click " + Rows + "tTotalHeadshotKill)/Image Button(Get)", "wait 0.2");
				Assert.Contains(P + "Panel(RewardTip)/Label(RewardCoin): label \"Coins + 100\"", s.Run("show " + P + "Panel(RewardTip)"));
				// With 12 headshots, Lv.I pays 100 coins and the row moves on to Lv.II with
				// progress (12/20).
				Assert.Equal(new[] { Rows + "tTotalHeadshotKill)/Label(Name): label \"Headshot! (Lv.II)\"",
					Rows + "tTotalHeadshotKill)/Label(Progress): label \"(12/20)\"" }, s.Run("show " + Rows + "tTotalHeadshotKill)").Take(2));
				Assert.Contains(P + "Label(Coins): label \" X 100\"", s.Run("show " + P + "Label(Coins)"));
			}
		}

		[Fact]
		public void TheTestButtonsAddExpAndCoinsAndResetAll()
		{
			using (Session s = Profile())
			{
				s.Run("click " + P + "Image Button(GrowthInfoPage)", "click " + Growth + "Image Button(ExpAdd)");
				// Each Level line is cut after ": ". 100 of 200 experience gives fill 0.5.
				Assert.Equal(new[] { "label \"Lv.2\"", "label \"(100/200)\"", "sprite ExpBarFg fill 0.5", "sprite Rank_2" },
					s.Run("show " + Growth + "Level").Select(l => l.Substring(l.IndexOf(": ") + 2)));
				s.Run("click " + Growth + "Image Button(CoinsAdd)");
				Assert.Contains(P + "Label(Coins): label \" X 10000\"", s.Run("show " + P + "Label(Coins)"));
				// The main menu reads the same stored level after a reload.
				Assert.Contains("UIRoot/Panel(MainMenu)/Level/Label(Level): label \"Lv.2\"",
					s.Run("load MainMenu", "click UIRoot/Panel(RatingPop)/Image Button(NeverRemind)", "show UIRoot/Panel(MainMenu)/Level"));
				s.Run("load ProfileScene", "click " + P + "Image Button(GrowthInfoPage)", "click " + Growth + "Image Button(ResetAll)");
				// ResetAll leaves no prefs at all, so coins fall back to 0 and the level to Lv.1.
				Assert.Empty(s.Run("prefs"));
				Assert.Contains(P + "Label(Coins): label \" X 0\"", s.Run("show " + P + "Label(Coins)"));
				Assert.Contains(Growth + "Level/Label(Level): label \"Lv.1\"", s.Run("show " + Growth + "Level"));
			}
		}

		[Fact]
		public void ATypedNicknameIsKeptAfterARestart()
		{
			using (Session s = Profile())
			{
				// Typing "Cop_Man|" must store and show "Cop-Man", and the value must survive a
				// reload of the scene.
				s.Run("type " + Skin + "Input(NickName) Cop_Man|");
				PlayerPrefs.FilePath = PlayerPrefs.FilePath;
				Assert.Contains("LocalMultiplayerNickName = Cop-Man", s.Run("prefs"));
				s.Run("load ProfileScene");
				Assert.Contains(Skin + "Input(NickName)/Label: label \"Cop-Man\"", s.Run("show " + Skin + "Input(NickName)"));
			}
		}

		[Fact]
		public void ThePreviewedSkinIsExportedAsAPng()
		{
			using (Session s = Profile())
			{
				// The export is written into the session's own folder.
				string file = Path.Combine(s.Folder, "CurSkin.png");
				Assert.Contains("file " + file, s.Run("click " + Skin + "Image Button(RightSkin)", "click " + Skin + "Image Button(ExportSkin)"));
				// 137 is 0x89, the first byte of every PNG signature.
				Assert.Equal(137, File.ReadAllBytes(file)[0]);
				Assert.Contains(Skin + "Label(ExportStatus): label \"Staus: Exporting...\"", s.Run("show " + Skin + "Label(ExportStatus)"));
				// After 2.1 s the status reads success. After 1.1 s more, the export button is
				// enabled again.
				Assert.Contains(Skin + "Label(ExportStatus): label \"Staus: Export Success!\"", s.Run("wait 2.1", "show " + Skin + "Label(ExportStatus)"));
				Assert.Contains(Skin + "Image Button(ExportSkin): button enabled", s.Run("wait 1.1", "show " + Skin + "Image Button(ExportSkin)"));
			}
		}

		[Fact]
		public void TheUploadWebViewOpensAndClosesAndBackLeadsToTheMenu()
		{
			using (Session s = Profile())
			{
				// The whole show lists just these two lines, so while the web view is open only
				// its close button is on screen.
				Assert.Equal(new[] { "UIRoot/Image Button(CloseWebView): button enabled", "UIRoot/Image Button(CloseWebView)/Background: sprite CloseWebViewBtn" },
					s.Run("click " + Skin + "Image Button(UploadSkin)", "show"));
				s.Run("click UIRoot/Image Button(CloseWebView)");
				Assert.Contains(": inactive", s.Run("find UIRoot/Image Button(CloseWebView)")[0]);
				Assert.Contains("scene MainMenu", s.Run("click " + P + "Image Button(Back)"));
			}
		}

		[Fact]
		public void TheTopLevelBarIsNeverEmptyAndNoSlotIsSoldPastTheLast()
		{
			using (Session s = Profile())
			{
				// This much experience and coins reaches the top level, Lv.30. The reload lets the
				// scene show it.
				GrowthManagerKit.AddCharacterExp(1000000);
				GrowthManagerKit.AddCoins(100000);
				s.Run("load ProfileScene", "click " + P + "Image Button(GrowthInfoPage)");
				Assert.Equal(Growth + "Level/Label(Level): label \"Lv.30\"", s.Run("show " + Growth + "Level")[0]);
				// At the top level the bar line has no fill part, unlike the "fill 0.5" seen at
				// Lv.2.
				Assert.Contains(Growth + "Level/Sprite(ExpFg): sprite ExpBarFg", s.Run("show " + Growth + "Level"));
				// With all slots past the last one already open, the call returns false and the
				// 100000 coins stay untouched.
				Assert.False(GrowthManagerKit.UpgradeWeaponEquipLimitedNum());
				Assert.Equal(100000, UserDataKit.GetCoins());
			}
		}

		[Fact]
		public void ARewardPaysOncePerLevelAndStopsAtTheTop()
		{
			using (Session s = Profile())
			{
				// A statistic still at 0 pays nothing.
				GrowthManagerKit.ReceiveReward(FightingStatisticsTag.tTotalEightKill);
				Assert.Equal(0, GrowthManagerKit.GetCoins());
				GrowthManagerKit.SetFightingStatisticsValue(FightingStatisticsTag.tTotalEightKill, 100);
				// Seven calls with the statistic at 100 pay 1500 in all and leave the reward at
				// "Max", where no more can be got.
				for (int i = 0; i < 7; i++) GrowthManagerKit.ReceiveReward(FightingStatisticsTag.tTotalEightKill);
				RewardUnitInfo info = GrowthManagerKit.GetRewardUnitInfo(FightingStatisticsTag.tTotalEightKill);
				Assert.Equal(1500, GrowthManagerKit.GetCoins());
				Assert.Equal("Max", info.rewardLvStr);
				Assert.False(info.canGotReward);
			}
		}
	}
}
