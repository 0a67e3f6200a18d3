// The profile screen: skins, weapons to carry, carry-slot unlock, honor rewards, level, nickname
// and skin export.
using System;
using UnityEngine;

namespace Play
{
	public static partial class Scenes
	{
		[Scene("ProfileScene")]
		static void ProfileScene()
		{
			GameObject root = Kit.UIRoot();
			GameObject top = Kit.Panel(root, "Panel(Profile)");
			// The director holds the references set below, and a FacebookGUIManager object is
			// built beside it.
			UIProfileDirector d = Kit.Obj("Director").Add<UIProfileDirector>();
			Kit.Obj("FacebookGUIManager").Add<FacebookGUIManager>();
			d.rootPanel = top;
			d.coinNumLabel = Kit.Label(top, "Label(Coins)");
			d.levelSprite = Kit.Sprite(top, "Sprite(LevelBar)", "LevelBar");
			d.levelSprite.gameObject.Add<SpriteFillAmountSet>();
			d.skinPageBtn = Btn<UIProfileBtnEvent>(top, "SkinPage", x => x.buttonName = UIProfileBtnEvent.ButtonName.SkinPage, null, "ProfileInfo").GetComponent<UIImageButton>();
			d.equipmentPageBtn = Btn<UIProfileBtnEvent>(top, "EquipmentPage", x => x.buttonName = UIProfileBtnEvent.ButtonName.EquipmentPage, null, "WeaponPageBtn").GetComponent<UIImageButton>();
			d.growthInfoPageBtn = Btn<UIProfileBtnEvent>(top, "GrowthInfoPage", x => x.buttonName = UIProfileBtnEvent.ButtonName.GrowthInfoPage, null, "ProfileSkin").GetComponent<UIImageButton>();
			Btn<UIProfileBtnEvent>(top, "Back", x => x.buttonName = UIProfileBtnEvent.ButtonName.BackToMenu);

			// The skin page, with the model beside the UI.
			GameObject skin = d.skinPagePanel = Kit.Panel(top, "Panel(Skin)");
			d.skinDisNameLabel = Kit.Label(skin, "Label(SkinName)");
			Btn<UIProfileBtnEvent>(skin, "LeftSkin", x => x.buttonName = UIProfileBtnEvent.ButtonName.LeftSkin);
			Btn<UIProfileBtnEvent>(skin, "RightSkin", x => x.buttonName = UIProfileBtnEvent.ButtonName.RightSkin);
			// The SetSkin button is built with text, so it has the child Label that the next lines
			// read.
			GameObject set = Btn<UIProfileBtnEvent>(skin, "SetSkin", x => x.buttonName = UIProfileBtnEvent.ButtonName.SetSkin, "Set");
			d.setSkinBtn = set.GetComponent<UIImageButton>();
			d.skinSetLabel = set.transform.Find("Label").GetComponent<UILabel>();
			// ExportSkin sits on the director's object and gets its own button, status label and
			// textures.
			ExportSkin export = d.gameObject.Add<ExportSkin>();
			export.exportBtn = Btn<UIProfileBtnEvent>(skin, "ExportSkin", x => x.buttonName = UIProfileBtnEvent.ButtonName.ExportSkin).GetComponent<UIImageButton>();
			export.exportStatus = Kit.Label(skin, "Label(ExportStatus)");
			// The export status label starts inactive.
			export.exportStatus.gameObject.SetActive(false);
			Btn<UIProfileBtnEvent>(skin, "UploadSkin", x => x.buttonName = UIProfileBtnEvent.ButtonName.UploadSkin);
			GameObject nick = Kit.Obj("Input(NickName)", skin);
			nick.Add<BoxCollider>();
			nick.Add<UIInputOnSubmitNickName>().NickNameLabel = Kit.Label(nick, "Label");
			// Sits directly under the UI root, outside the profile panel, and starts inactive.
			d.closeWebViewBtn = Btn<UIProfileBtnEvent>(root, "CloseWebView", x => x.buttonName = UIProfileBtnEvent.ButtonName.CloseWebView);
			d.closeWebViewBtn.SetActive(false);

			GameObject model = d.roleModel = Kit.Obj("RoleModel");
			GameObject[] parts = new GameObject[7];
			// Index 0 is Hat, and indices 1 to 6 are Body1 to Body6. Each part has a renderer.
			for (int i = 0; i < parts.Length; i++) (parts[i] = Kit.Obj(i == 0 ? "Hat" : "Body" + i, model)).Add<MeshRenderer>();
			d.hat = parts[0]; d.body1 = parts[1]; d.body2 = parts[2]; d.body3 = parts[3]; d.body4 = parts[4]; d.body5 = parts[5]; d.body6 = parts[6];
			// Index i holds skin number i + 1: Hat1 to Hat28, Body1 to Body28 and Skin1 to Skin28.
			for (int i = 0; i < 28; i++)
			{
				d.hatSkin[i] = new Material { name = "Hat" + (i + 1) };
				d.bodySkin[i] = new Material { name = "Body" + (i + 1) };
				export.skinTex[i] = Kit.Tex("Skin" + (i + 1));
			}

			// The equipment page: the eight carry slots, and the weapon cards in their scroll view.
			GameObject equip = d.equipmentPagePanel = Kit.Panel(top, "Panel(Equipment)");
			// The eight slots start with the locked background and a blank logo. Each slot is a
			// button that sends UnlockTip.
			for (int i = 0; i < 8; i++)
			{
				GameObject slot = Kit.Obj("Slot" + (i + 1), equip);
				slot.Add<BoxCollider>();
				UIProfileEquipedDisplay show = slot.Add<UIProfileEquipedDisplay>();
				show.BgSprite = Kit.Sprite(slot, "Sprite(Bg)", "WeaponCarryLocked");
				show.LogoSprite = Kit.Sprite(slot, "Sprite(Logo)", "");
				slot.Add<UIProfileBtnEvent>().buttonName = UIProfileBtnEvent.ButtonName.UnlockTip;
				d.equipedWindow[i] = slot;
			}
			GameObject scroll = d.EquipmentScrollView = Kit.Panel(top, "Panel(EquipmentScroll)");
			// The scroll view has a draggable camera, and the weapon cards go under a UITable.
			Kit.Obj("View Camera", scroll, typeof(Camera), typeof(UIDraggableCamera));
			d.weaponObjParent = Kit.Obj("Weapons", scroll, typeof(UITable)).transform;
			// The card prefab has a collider and a UIDragCamera, so dragging a card drags the
			// view.
			GameObject card = Engine.Prefab(Kit.Obj("Weapon", null, typeof(BoxCollider), typeof(UIDragCamera)));
			UIProfileWeaponPrefab w = card.Add<UIProfileWeaponPrefab>();
			w.nameLabel = Kit.Label(card, "Label(Name)").gameObject;
			w.logoSprite = Kit.Sprite(card, "Sprite(Logo)", "").gameObject;
			w.levelSprite = Kit.Sprite(card, "Sprite(Level)", "").gameObject;
			w.powerSprite = Kit.Sprite(card, "Sprite(Power)", "").gameObject;
			w.clipsSprite = Kit.Sprite(card, "Sprite(Clips)", "").gameObject;
			w.rateSprite = Kit.Sprite(card, "Sprite(Rate)", "").gameObject;
			w.equipmentedSprite = Kit.Sprite(card, "Sprite(Equipped)", "WeaponEquipped").gameObject;
			d.weaponPrefab = card;

			GameObject tip = d.unlockTipPanel = Kit.Panel(top, "Panel(UnlockTip)");
			d.topTipSprite = Kit.Sprite(tip, "Sprite(Top)", "TipTop").gameObject;
			d.bottomTipSprite = Kit.Sprite(tip, "Sprite(Bottom)", "TipBottom").gameObject;
			d.unlockTipLabel = Kit.Label(tip, "Label(UnlockTip)");
			// The Unlock button is stored in both unlockBtn and unlockOKBtn.
			d.unlockBtn = d.unlockOKBtn = Btn<UIProfileBtnEvent>(tip, "Unlock", x => x.buttonName = UIProfileBtnEvent.ButtonName.UnlockAWindow).GetComponent<UIImageButton>();
			d.unlockCancelBtn = Btn<UIProfileBtnEvent>(tip, "Cancel", x => x.buttonName = UIProfileBtnEvent.ButtonName.CancelTip).GetComponent<UIImageButton>();

			// The growth page: level and exp with the test buttons, and one honor reward row per statistic.
			GameObject growth = d.growthInfoPagePanel = Kit.Panel(top, "Panel(GrowthInfo)");
			Level(growth);
			GameObject info = d.InfoScrollView = Kit.Panel(top, "Panel(InfoScroll)");
			// One row is built for each member of FightingStatisticsTag, named after the member.
			foreach (FightingStatisticsTag tag in Enum.GetValues(typeof(FightingStatisticsTag)))
			{
				RewardUnitInfoReader row = Kit.Obj("Reward(" + tag + ")", info).Add<RewardUnitInfoReader>();
				row.tag = tag;
				row.nameAndDescriptionLabel = Kit.Label(row.gameObject, "Label(Name)");
				row.progressNumLabel = Kit.Label(row.gameObject, "Label(Progress)");
				row.progressFgSprite = Kit.Sprite(row.gameObject, "Sprite(Progress)", "ProgressFg");
				row.coinsAddNumLabel = Kit.Label(row.gameObject, "Label(Coins)");
				row.rewardGetBtn = Btn<RewardUnitButtonEventKit>(row.gameObject, "Get", b => b.buttonName = RewardUnitButtonEventKit.ButtonName.RewardReceive).GetComponent<UIImageButton>();
			}

			// The reward tip also holds the nickname, level and rank shown with a reward, and the
			// share buttons with their coin sprites.
			GameObject reward = d.rewardTipPanel = Kit.Panel(top, "Panel(RewardTip)");
			d.rewardName = Kit.Label(reward, "Label(RewardName)");
			d.rewardLevel = Kit.Label(reward, "Label(RewardLevel)");
			d.rewardCoin = Kit.Label(reward, "Label(RewardCoin)");
			d.nickNameTip = Kit.Label(reward, "Label(NickName)");
			d.levelTip = Kit.Label(reward, "Label(Level)");
			d.rankTip = Kit.Sprite(reward, "Sprite(Rank)", "Rank_1");
			d.facebookBtn = Btn<UIProfileBtnEvent>(reward, "Facebook", x => x.buttonName = UIProfileBtnEvent.ButtonName.FaceBook).GetComponent<UIImageButton>();
			d.facebookCoin = Kit.Sprite(reward, "Sprite(FacebookCoin)", "Coin").gameObject;
			d.twitterBtn = Btn<UIProfileBtnEvent>(reward, "Twitter", x => x.buttonName = UIProfileBtnEvent.ButtonName.Twitter).GetComponent<UIImageButton>();
			d.twitterCoin = Kit.Sprite(reward, "Sprite(TwitterCoin)", "Coin").gameObject;
			d.closeTipBtn = Btn<UIProfileBtnEvent>(reward, "CloseRewardTip", x => x.buttonName = UIProfileBtnEvent.ButtonName.CloseRewardTip).GetComponent<UIImageButton>();

			// The scene starts on the skin page.
			foreach (GameObject p in new[] { equip, scroll, tip, growth, info, reward }) p.SetActive(false);
		}
	}
}
