// The game's two scenes, built in code in place of Unity's scene files: 0 "Logo" and 1 "Robot".
using UnityEngine;
using UnityEngine.UI;
using DragonBones;

/// <summary>
/// Builds every object, component and reference link of the two scenes in code. Private helpers
/// create objects by name, and the builders assign the resulting components into game component
/// fields.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each index is paired with a builder delegate that the engine calls to construct the
        // scene.
        Engine.RegisterScene(0, "Logo", BuildLogo);
        Engine.RegisterScene(1, "Robot", BuildRobot);
    }

    static void BuildLogo()
    {
        // The Logo root holds LogoLayer and LogoCut. LogoLayer's "go" image starts inactive and
        // "nextgo" active, and LogoCut receives the "start" button's GameObject rather than the
        // Button.
        GameObject logo = Obj(null, "Logo");
        LogoLayer layer = logo.AddComponent<LogoLayer>();
        layer.go = Img(logo, "go", false);
        layer.nextgo = Img(logo, "nextgo");
        LogoCut cut = logo.AddComponent<LogoCut>();
        cut.btnStart = Btn(logo, "start").gameObject;
    }

    static void BuildRobot()
    {
        // What TipsText loads: the flying damage number and the touch ring.
        GameObject flyText = Obj(null, "Text");
        // flyText is itself a root object. Engine.Prefab's result is what gets registered under
        // the resource path.
        flyText.AddComponent<Text>();
        flyText.AddComponent<TextController>();
        Engine.RegisterResource("prebat/Text", Engine.Prefab(flyText));
        GameObject ring = Obj(null, "touchEffect1");
        ring.AddComponent<Image>();
        ring.AddComponent<touchEffect>();
        Engine.RegisterResource("prebat/touchEffect1", Engine.Prefab(ring));

        // The Canvas: TouchTest with its raycaster and six sound channels, then the rest of the UI.
        GameObject canvas = Obj(null, "Canvas");
        TouchTest touch = canvas.AddComponent<TouchTest>();
        canvas.AddComponent<GraphicRaycaster>();
        // Six AudioSource components sit on the Canvas itself, alongside TouchTest.
        for (int i = 0; i < 6; i++)
        {
            canvas.AddComponent<AudioSource>();
        }
        touch.canvasTransform = canvas.transform;
        // Each clip is silent and only its length differs: 3 s for music, 1 s for hit and dell.
        touch.audio1 = Clip("music", 3);
        touch.audio2 = Clip("hit", 1);
        touch.audio3 = Clip("dell", 1);
        GameObject music = Obj(null, "Music");
        music.AddComponent<AudioSource>();
        // The music controller lives on a separate "Music" root with its own AudioSource. Its
        // three tracks are 4, 5 and 6 s long.
        touch.musicController = music.AddComponent<musiccon>();
        touch.musicController.music1 = Clip("track1", 4);
        touch.musicController.music2 = Clip("track2", 5);
        touch.musicController.music3 = Clip("track3", 6);
        Obj(null, "js001").AddComponent<js001>();

        // The call order matters. Hud sets touch.chestBtn, which Chests uses, and BottomBar
        // creates click.signBtn, awardBtn and setting, which Panels hooks. Moving Chests before
        // Hud or Panels before BottomBar would hit unset fields.
        Stage(touch);
        Hud(canvas, touch);
        // The "Btn" object carries ClickBtnResult and NewBehaviourScript. It is also the parent of
        // the bottom bar, the scroll panel and both chest panels.
        ClickBtnResult click = Add<ClickBtnResult>(canvas, "Btn");
        click.gameObject.AddComponent<NewBehaviourScript>();
        click.touch = touch;
        BottomBar(click, touch);
        ScrollView(click);
        Chests(click, touch);
        Panels(canvas, click, touch);
        Guide(canvas, touch);
        GuideOverlay(canvas);
    }

    // The stage: dancers, the player's dancer and the light, crowd, flame, music, banknote and star effects.
    static void Stage(TouchTest touch)
    {
        GameObject stage = Obj(null, "Stage");
        touch.animaControllerObject = Obj(stage, "Dancers");
        GameObject dancer = Obj(stage, "Player");
        // The player's dancer has an armature component, plus a "Display" child with a
        // CanvasRenderer and a UGUI display given a new empty Mesh.
        dancer.AddComponent<UnityArmatureComponent>();
        touch.person = dancer.AddComponent<PersonMotion>();
        GameObject display = Obj(dancer, "Display");
        display.AddComponent<CanvasRenderer>();
        display.AddComponent<UnityUGUIDisplay>().sharedMesh = new Mesh();

        PlatformHorn horn = Add<PlatformHorn>(stage, "Platform");
        // Every platform part is a SpriteRenderer child of "Platform", assigned to its own
        // PlatformHorn field.
        horn.platformHorn1 = SpriteObj(horn.gameObject, "platformHorn1");
        horn.platformHorn2 = SpriteObj(horn.gameObject, "platformHorn2");
        horn.horn1 = SpriteObj(horn.gameObject, "horn1");
        horn.horn2 = SpriteObj(horn.gameObject, "horn2");
        horn.horn3 = SpriteObj(horn.gameObject, "horn3");
        horn.undershootSpotlightLeft = SpriteObj(horn.gameObject, "spotlightLeft");
        horn.undershootSpotlightRight = SpriteObj(horn.gameObject, "spotlightRight");
        horn.backgroundLightingMin1 = SpriteObj(horn.gameObject, "background1");
        horn.backgroundLightingMin2 = SpriteObj(horn.gameObject, "background2");
        horn.backgroundLightingMin3 = SpriteObj(horn.gameObject, "background3");
        touch.UI = horn;

        guanzhong crowd = Add<guanzhong>(stage, "Audience");
        crowd.guanzhong1 = Crowd(crowd.gameObject, "guanzhong1");
        crowd.guanzhong2 = Crowd(crowd.gameObject, "guanzhong2");
        touch.guanzhongObj = crowd.gameObject;

        FlameEffect flame = Add<FlameEffect>(stage, "Flame");
        // Each level is a group with one ParticleSystem child per listed name: level1 has one,
        // level2 three and level3 two.
        flame.levelEffect1 = Particles(flame.gameObject, "level1", "yan");
        flame.levelEffect2 = Particles(flame.gameObject, "level2", "yan", "huo", "huo1");
        flame.levelEffect3 = Particles(flame.gameObject, "level3", "yan", "huo");
        touch.FlameEffectObj = flame.gameObject;

        lighting2 lights = Add<lighting2>(stage, "Lights");
        // Lights start with upLightState 1.
        lights.upLightState = 1;
        lights.lightLeft = Obj(lights.gameObject, "left");
        lights.lightRight = Obj(lights.gameObject, "right");
        // The left group gets lighting21 to lighting23 and the right gets lighting24 to
        // lighting26. For i = 1 the names are "lighting21" and "lighting24".
        for (int i = 1; i <= 3; i++)
        {
            SpriteObj(lights.lightLeft, "lighting2" + i);
            SpriteObj(lights.lightRight, "lighting2" + (i + 3));
        }
        lights.gameObject.AddComponent<lighting1Layer>();

        lightingController spots = Add<lightingController>(stage, "Spotlights");
        spots.obj2 = new lightingLayer[6];
        for (int i = 0; i < 6; i++)
        {
            spots.obj2[i] = Add<lightingLayer>(spots.gameObject, "spot" + (i + 1));
            // spot1 to spot3 get leftright true; spot4 to spot6 get false.
            spots.obj2[i].leftright = i < 3;
        }

        MusicImage notes = Add<MusicImage>(stage, "MusicNotes");
        notes.isState = true;
        // The note templates are root sprite objects. Only the values Engine.Prefab returns are
        // kept in MusicImage.
        notes.musicBg = Engine.Prefab(SpriteObj(null, "noteBg"));
        notes.musicImage1 = Engine.Prefab(SpriteObj(null, "note1"));
        notes.musicImage2 = Engine.Prefab(SpriteObj(null, "note2"));
        notes.musicImage3 = Engine.Prefab(SpriteObj(null, "note3"));

        musicController halo = Add<musicController>(stage, "MusicHalo");
        halo.isState = true;
        // The halo template holds three note children, note1 to note3, and the whole tree is
        // passed to Engine.Prefab.
        GameObject haloNote = SpriteObj(null, "haloNote");
        for (int i = 1; i <= 3; i++)
        {
            SpriteObj(haloNote, "note" + i);
        }
        halo.musicBg = Engine.Prefab(haloNote);

        musicLayer burstNotes = Add<musicLayer>(stage, "MusicBurst");
        burstNotes.bg = SpriteObj(burstNotes.gameObject, "bg");
        burstNotes.Obj = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The burst notes are filled as Obj[0] to Obj[2], named note1 to note3, and all start
            // inactive.
            burstNotes.Obj[i] = SpriteObj(burstNotes.gameObject, "note" + (i + 1), false);
        }

        // MoneyMode1 starts inactive, while MoneyMode2, MoneyLeft and MoneyRight start active.
        touch.moneymode1 = Add<MoneyMode1>(stage, "MoneyMode1", false);
        touch.moneymode1.brick1m = Banknote("note1");
        touch.moneymode1.brick2m = Banknote("note2");
        touch.moneymode1.brick3m = Banknote("note3");
        touch.moneymode1.brick1red = Banknote("red1");
        touch.moneymode1.brick2red = Banknote("red2");
        touch.moneymode1.brick3red = Banknote("red3");
        touch.moneymode2 = Add<MoneyMode2>(stage, "MoneyMode2");
        touch.moneymode2.brick1 = Banknote("gun1");
        touch.moneymode2.brick2 = Banknote("gun2");
        touch.moneymode2.brick3 = Banknote("gun3");
        touch.moneymodeleft = Add<MoneyMode3>(stage, "MoneyLeft");
        touch.moneymodeleft.brick1m = Banknote("green");
        touch.moneymoderight = Add<MoneyMode3>(stage, "MoneyRight");
        // The right stream is given the same green banknote object as the left rather than a
        // second prefab.
        touch.moneymoderight.brick1m = touch.moneymodeleft.brick1m;

        // Both bursts start inactive, with burst1 and burst2 sprites as children.
        touch.leftSpecial = Burst(stage, "BurstLeft");
        touch.rightSpecial = Burst(stage, "BurstRight");
        touch.luYuzhi = SpriteObj(stage, "Deer");
        // The stage chest starts inactive and carries treasureCchest.
        touch.chest = SpriteObj(stage, "Chest", false);
        touch.chest.AddComponent<treasureCchest>();
        SpriteObj(stage, "StarGlow").AddComponent<StarShanLayer>();
        SpriteObj(stage, "Cat").AddComponent<AddCat>().IsShow = true;
        GameObject curtain = Obj(stage, "Curtain");
        curtain.AddComponent<UnityEngine.Animation>();
        curtain.AddComponent<TestDonghua>();
        Obj(stage, "Spin").AddComponent<Spin>();
    }

    // Labels, level bar, challenge and deer buttons, the chest button and the sliding banner.
    static void Hud(GameObject canvas, TouchTest touch)
    {
        // Starting label texts: money "0", level "1", jewels "0".
        touch.maxLabel = Label(canvas, "Money", "0");
        touch.nowLv = Label(canvas, "Level", "1");
        touch.JewelText = Label(canvas, "Jewels", "0");
        touch.scrollbarLv = Add<Scrollbar>(canvas, "LevelBar");
        // The level bar's "Flash" child starts inactive. TouchTest keeps its GameObject, not the
        // Image.
        touch.scrollbarLvBg = Img(touch.scrollbarLv.gameObject, "Flash", false).gameObject;
        // The challenge button starts inactive. TouchTest stores both the Button and its object,
        // and a "Label" child reads CHALLENGE.
        touch.challengeBtn = Btn(canvas, "Challenge", false);
        touch.challengeObj = touch.challengeBtn.gameObject;
        Label(touch.challengeObj, "Label", "CHALLENGE");
        touch.luBtn = Btn(canvas, "Deer").gameObject;
        // The deer button starts at local x 1000, y 90.
        touch.luBtn.transform.localPosition = new Vector3(1000, 90, 0);
        // The chest button starts inactive with mewDoudongLayer. Its OpenChest is added later, in
        // Chests.
        touch.chestBtn = Btn(canvas, "ChestBtn", false).gameObject;
        touch.chestBtn.AddComponent<mewDoudongLayer>();
        GameObject banner = Add<MoveLabel>(canvas, "Banner").gameObject;
        for (int i = 1; i <= 9; i++)
        {
            // The banner holds nine images, label1 to label9.
            Img(banner, "label" + i);
        }
    }

    // The skill buttons, the tab buttons with their badges, sign-in, wheel and settings.
    static void BottomBar(ClickBtnResult click, TouchTest touch)
    {
        // The array must exist before Skill fills index 0 to 3: Gun 0, Green 1, Red 2, Cat 3.
        click.btnRoto = new Image[4];
        click.gunBtn = Skill(click, "Gun", 0, touch);
        click.samoneyBtn = Skill(click, "Green", 1, touch);
        click.jinmoneyBtn = Skill(click, "Red", 2, touch);
        click.guitarBtn = Skill(click, "Cat", 3, touch);
        // Each TimeShow is read back from the button Skill created. porsp4 is the field name as it
        // stands.
        click.prosp1 = click.gunBtn.GetComponent<TimeShow>();
        click.prosp2 = click.samoneyBtn.GetComponent<TimeShow>();
        click.prosp3 = click.jinmoneyBtn.GetComponent<TimeShow>();
        click.porsp4 = click.guitarBtn.GetComponent<TimeShow>();
        // Each skill sound is a silent 2 s clip.
        click.gunPlay = Clip("gun", 2);
        click.samoneyPlay = Clip("green", 2);
        click.jinmoneyPlay = Clip("red", 2);
        click.guitarPlay = Clip("cat", 2);
        click.gunHand = Img(click.gameObject, "GunHand", false).gameObject;

        click.signBtn = Btn(click.gameObject, "SignIn");
        // Sign-in and wheel each get a "guang" image and a "new" badge. Among the tabs, only
        // UpgradeTab and AchieveTab get badges.
        Img(click.signBtn.gameObject, "guang");
        touch.newShow = Badge(click.signBtn);
        click.awardBtn = Btn(click.gameObject, "Wheel");
        Img(click.awardBtn.gameObject, "guang");
        touch.rotonewObj = Badge(click.awardBtn);
        click.arr = Btn(click.gameObject, "UpgradeTab");
        touch.arrnew = Badge(click.arr);
        click.shop = Btn(click.gameObject, "ShopTab");
        click.ward = Btn(click.gameObject, "AchieveTab");
        touch.chengjiunew = Badge(click.ward);
        click.setting = Btn(click.gameObject, "Settings");
        // The list is ordered upgrade, shop, achieve, and each "on" image starts inactive.
        click.imageList = new Image[] { Img(click.arr.gameObject, "on", false), Img(click.shop.gameObject, "on", false), Img(click.ward.gameObject, "on", false) };
    }

    // The tab panel: "Viewport/Content" with Arr, Shop and Achieve, the title "Image/Image" and the blank that closes it.
    // It starts where CloseScrollView puts it, off screen but active, so its rows run from the start.
    static void ScrollView(ClickBtnResult click)
    {
        click.scroll = Add<ScrollRect>(click.gameObject, "Scroll");
        click.scroll.transform.localPosition = new Vector3(-10000, 31.9f, 0);
        // Content is reached through the path Scroll/Viewport/Content.
        GameObject content = Obj(Obj(click.scroll.gameObject, "Viewport"), "Content");
        Obj(content, "Arr");
        Obj(content, "Shop");
        Obj(content, "Achieve");
        Img(Obj(click.scroll.gameObject, "Image"), "Image");
        click.cllickBlank = Btn(click.scroll.gameObject, "Blank");
        // Seven upgrade sprites (upgrade0 to upgrade6) and three title sprites (title0 to title2).
        click.spriteList = Sprites("upgrade", 7);
        click.spriteLabel = Sprites("title", 3);
        // This order fixes item[0] as the upgrade row, item[1] as the shop row and item[2] as the
        // achievement row.
        click.item = new GameObject[] { ArrRow(), ShopRow(), AchieveRow() };
    }

    // The reward panel ChestGame3 with its star effects, and the treasure chest panel ChestGame opened by the chest button.
    static void Chests(ClickBtnResult click, TouchTest touch)
    {
        // The reward panel starts inactive, and its obj field points at itself.
        ChestView1Layer reward = Add<ChestView1Layer>(click.gameObject, "ChestGame3", false);
        reward.introduction = Label(reward.gameObject, "introduction", "");
        reward.moneyCount = Label(reward.gameObject, "count", "");
        reward.porps = Img(reward.gameObject, "item");
        reward.get = Btn(reward.gameObject, "get");
        reward.get2 = Btn(reward.gameObject, "get2");
        reward.close = Btn(reward.gameObject, "close");
        reward.obj = reward.gameObject;
        reward.spriteList = Sprites("item", 6);
        // The star template is a root object with a Rigidbody and Stars. The value Engine.Prefab
        // returns is not kept, and the star object itself is given to both ScatterStars and
        // CollectingStars.
        GameObject star = SpriteObj(null, "star");
        star.AddComponent<Rigidbody>();
        star.AddComponent<Stars>();
        Engine.Prefab(star);
        Add<ScatterStars>(reward.gameObject, "ScatterStars").starsPreform = star;
        Add<CollectingStars>(reward.gameObject, "CollectingStars").starsPreform = star;
        Img(reward.gameObject, "glow").gameObject.AddComponent<txRotoLayer>();
        ShanLayer twinkle = Add<ShanLayer>(reward.gameObject, "twinkle");
        twinkle.starList = new Image[5];
        // Five twinkle images, star1 to star5, fill starList[0] to starList[4].
        for (int i = 0; i < 5; i++)
        {
            twinkle.starList[i] = Img(twinkle.gameObject, "star" + (i + 1));
        }
        // ClickBtnResult and TouchTest both reference the same reward panel object.
        click.CheshGame3 = reward.gameObject;
        touch.deerChest = reward.gameObject;

        ChestViewLayer box = Add<ChestViewLayer>(click.gameObject, "ChestGame", false);
        box.introduction = Label(box.gameObject, "introduction", "");
        box.moneyCount = Label(box.gameObject, "count", "");
        box.porps = Img(box.gameObject, "item");
        box.get = Btn(box.gameObject, "get");
        box.close = Btn(box.gameObject, "close");
        box.obj = box.gameObject;
        box.spriteList = Sprites("box", 6);
        // OpenChest goes on the chest button created in Hud. It takes that button's own Button and
        // opens the ChestGame panel.
        OpenChest openChest = touch.chestBtn.AddComponent<OpenChest>();
        openChest.open = touch.chestBtn.GetComponent<Button>();
        openChest.obj = box.gameObject;
    }

    // The pop-up panels: sign-in, prize wheel, settings, offline earnings, level chest and the two banners.
    static void Panels(GameObject canvas, ClickBtnResult click, TouchTest touch)
    {
        // The sign-in panel starts inactive. Its "star" image starts inactive under the "days"
        // object.
        SignLayer sign = Add<SignLayer>(canvas, "SignLayer", false);
        sign.moneyText = Label(sign.gameObject, "money", "");
        sign.jewelText = Label(sign.gameObject, "jewels", "");
        sign.centerUI = Obj(sign.gameObject, "days");
        sign.sStar = Img(sign.centerUI, "star", false).gameObject;
        sign.nowDay = Img(sign.gameObject, "today");
        sign.PropCount = Label(sign.gameObject, "count", "");
        sign.nowDayCount = Label(sign.gameObject, "name", "");
        sign.Claim = Btn(sign.gameObject, "claim");
        sign.Close = Btn(sign.gameObject, "close");
        // Each of the four lists holds six sprites, named day0 to day5, dayDone0 to dayDone5, and
        // so on.
        sign.TypeList1 = Sprites("day", 6);
        sign.TypeList2 = Sprites("dayDone", 6);
        sign.TypeList3 = Sprites("dayToday", 6);
        sign.TypeList4 = Sprites("dayBig", 6);
        // The day template is a root Image with "background" and "Text" children, prefabbed as
        // sign.item.
        GameObject day = Img(null, "day").gameObject;
        Img(day, "background");
        Label(day, "Text", "");
        sign.item = Engine.Prefab(day);
        sign.obj = sign.gameObject;
        // Open is added to the sign-in button, linking that Button to the panel it shows.
        Open openSign = click.signBtn.gameObject.AddComponent<Open>();
        openSign.open = click.signBtn;
        openSign.obj = sign.gameObject;
        touch.showSign = sign.gameObject;

        RotaLayer wheel = Add<RotaLayer>(canvas, "Award", false);
        wheel.rota = Img(wheel.gameObject, "wheel").gameObject;
        wheel.stop = Btn(wheel.gameObject, "stop");
        // stop1 is the Image that Btn put on the stop button.
        wheel.stop1 = wheel.stop.GetComponent<Image>();
        wheel.close = Btn(wheel.gameObject, "close");
        // The wheel's obj field holds two sprites, stop0 and stop1.
        wheel.obj = Sprites("stop", 2);
        wheel.Count = Label(wheel.gameObject, "count", "");
        Openward openWheel = click.awardBtn.gameObject.AddComponent<Openward>();
        openWheel.open = click.awardBtn;
        openWheel.obj = wheel.gameObject;

        SettingLayer settings = Add<SettingLayer>(canvas, "GameSet", false);
        settings.ImageList = Sprites("setting", 4);
        settings.sound = Btn(settings.gameObject, "sound");
        settings.music = Btn(settings.gameObject, "music");
        settings.close = Btn(settings.gameObject, "close");
        settings.obj = settings.gameObject;
        // Settings reference the music controller and TouchTest, the latter as the sound side.
        settings.musicC = touch.musicController;
        settings.soundC = touch;
        Open openSettings = click.setting.gameObject.AddComponent<Open>();
        openSettings.open = click.setting;
        openSettings.obj = settings.gameObject;

        // The offline panel starts inactive with get, getx2 and close buttons. TouchTest keeps its
        // object.
        Off_LineLayer offLine = Add<Off_LineLayer>(canvas, "OffLine", false);
        offLine.introduction = Label(offLine.gameObject, "introduction", "");
        offLine.moneyCount = Label(offLine.gameObject, "count", "");
        offLine.get = Btn(offLine.gameObject, "get");
        offLine.getx2 = Btn(offLine.gameObject, "getx2");
        offLine.close = Btn(offLine.gameObject, "close");
        offLine.obj = offLine.gameObject;
        touch.offLine = offLine.gameObject;

        UpChest upChest = Add<UpChest>(canvas, "UpChest", false);
        upChest.chest = Btn(upChest.gameObject, "video");
        upChest.chest1 = Btn(upChest.gameObject, "open");
        upChest.close = Btn(upChest.gameObject, "close");
        upChest.obj = upChest.gameObject;
        // The "box" image carries treasureCchestAlone inside the UpChest panel, which starts
        // inactive.
        Img(upChest.gameObject, "box").gameObject.AddComponent<treasureCchestAlone>();
        touch.upChest = upChest.gameObject;

        // Both banners start inactive; TouchTest stores their GameObjects.
        touch.startBoosLayer = Banner<StartBoos>(canvas, "StartBoos");
        touch.upLvLayer = Banner<GameLvUp>(canvas, "GameLvUp");
    }

    // The tutorial: NewGuide with its seventeen step panels (some with animated pointers) and its next button.
    static void Guide(GameObject canvas, TouchTest touch)
    {
        NewGuide guide = Add<NewGuide>(canvas, "NewGuide");
        guide.newGuideObj = new GameObject[17];
        for (int i = 0; i < 17; i++)
        {
            // newGuideObj[i] is step(i+1), so newGuideObj[0] is "step1". Every step starts
            // inactive.
            guide.newGuideObj[i] = Obj(guide.gameObject, "step" + (i + 1), false);
        }
        // btnBack is an array with one element, the "next" button.
        guide.btnBack = new Button[] { Btn(guide.gameObject, "next") };
        // The hand and aperture go on step1, the point and ring on step4 and the arrow on step7.
        // The hand runs with modeVlue 1.
        GuideHandAction hand = Img(guide.newGuideObj[0], "hand").gameObject.AddComponent<GuideHandAction>();
        hand.obj = Sprites("hand", 5);
        hand.modeVlue = 1;
        Img(guide.newGuideObj[0], "aperture").gameObject.AddComponent<GuideApertureAction>().obj = Sprites("aperture", 5);
        Img(guide.newGuideObj[3], "point").gameObject.AddComponent<PointLayer>().obj = Sprites("point", 2);
        Img(guide.newGuideObj[3], "ring").gameObject.AddComponent<apertureMoving>();
        Img(guide.newGuideObj[6], "arrow").gameObject.AddComponent<apertureMoving1>();
        touch.newGuideObj = guide;
    }

    // One upgrade row (ClickBtnResult.item[0]) as ArrLayer says.
    static GameObject ArrRow()
    {
        GameObject row = Obj(null, "ArrRow");
        // Each row is 600 by 150 before being turned into a prefab.
        row.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 150);
        ArrLayer layer = row.AddComponent<ArrLayer>();
        // Nested path Image/Image/Text, with the Text empty.
        Label(Img(Img(row, "Image").gameObject, "Image").gameObject, "Text", "");
        GameObject center = Obj(row, "center");
        Label(center, "propsArr", "");
        Add<Scrollbar>(center, "Scrollbar");
        layer._buy = Btn(row, "buy");
        // The buy button carries ButtonInfo, with an "Image" and an empty "Text" child.
        layer._buy.gameObject.AddComponent<ButtonInfo>();
        Img(layer._buy.gameObject, "Image");
        Label(layer._buy.gameObject, "Text", "");
        return Engine.Prefab(row);
    }

    // One shop row (ClickBtnResult.item[1]).
    static GameObject ShopRow()
    {
        GameObject row = Obj(null, "ShopRow");
        row.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 150);
        ShopLayer layer = row.AddComponent<ShopLayer>();
        layer.headList = Sprites("shop", 5);
        layer.currGold = Sprites("currency", 2);
        layer._head = Img(row, "head");
        layer.jieshao = Label(row, "introduce", "");
        layer.money = Label(row, "price", "");
        layer.buy = Btn(row, "buy");
        // The currency image sits inside the buy button.
        layer.gold = Img(layer.buy.gameObject, "currency");
        return Engine.Prefab(row);
    }

    // One achievement row (ClickBtnResult.item[2]).
    static GameObject AchieveRow()
    {
        GameObject row = Obj(null, "AchieveRow");
        row.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 150);
        AchieveLayer layer = row.AddComponent<AchieveLayer>();
        layer.headList = Sprites("achieve", 14);
        layer._head = Img(row, "head");
        layer._nameText = Label(row, "name", "");
        layer._introduceText = Label(row, "introduce", "");
        layer._bar = Add<Scrollbar>(row, "bar");
        layer._barText = Label(layer._bar.gameObject, "Text", "");
        layer._rewartText = Label(row, "reward", "");
        layer._buy = Btn(row, "claim");
        // Five star images, star1 to star5, all starting inactive.
        layer.star = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            layer.star[i] = Img(row, "star" + (i + 1), false);
        }
        return Engine.Prefab(row);
    }

    // A skill button: its count label, TimeShow countdown, BoxELayer hint and the ring that turns while the skill runs.
    static Button Skill(ClickBtnResult click, string name, int index, TouchTest touch)
    {
        Button button = Btn(click.gameObject, name);
        // The count label starts as "x 0".
        Label(button.gameObject, "Text", "x 0");
        TimeShow time = button.gameObject.AddComponent<TimeShow>();
        time.click = click;
        time.touch = touch;
        // runType counts from 1: Gun 1, Green 2, Red 3, Cat 4.
        time.runType = index + 1;
        // The "hint" image starts inactive and becomes BoxELayer's fujiedian.
        button.gameObject.AddComponent<BoxELayer>().fujiedian = Img(button.gameObject, "hint", false).gameObject;
        // The ring starts inactive and carries txRotoLayer. It is stored at the same index as its
        // skill.
        click.btnRoto[index] = Img(button.gameObject, "ring", false);
        click.btnRoto[index].gameObject.AddComponent<txRotoLayer>();
        return button;
    }

    // The "new" badge on a button, wobbling while the button is interactable.
    static GameObject Badge(Button button)
    {
        // The badge starts inactive.
        Image badge = Img(button.gameObject, "new", false);
        badge.gameObject.AddComponent<NewAction>();
        return badge.gameObject;
    }

    // A StartBoos or GameLvUp banner: the fading backdrop "Image" and the sliding "label".
    static GameObject Banner<T>(GameObject parent, string name) where T : Component
    {
        GameObject banner = Obj(parent, name, false);
        banner.AddComponent<T>();
        Img(banner, "Image");
        Img(banner, "label");
        return banner;
    }

    // The GuideLayer overlay: panels guild1-guild17 with their pointers and rings, and the buttons that step it.
    static void GuideOverlay(GameObject canvas)
    {
        GuideLayer layer = Add<GuideLayer>(canvas, "GuideLayer");
        GameObject root = layer.gameObject;
        layer.obj = root;
        // Eighteen slots so that guild[i] holds "guild" + i for i from 1 to 17. Slot 0 stays null.
        GameObject[] guild = new GameObject[18];
        for (int i = 1; i <= 17; i++)
        {
            guild[i] = Obj(root, "guild" + i, false);
        }
        layer.guild1 = guild[1];
        layer.guild2 = guild[2];
        layer.guild3 = guild[3];
        layer.guild4 = guild[4];
        layer.guild5 = guild[5];
        layer.guild6 = guild[6];
        layer.guild7 = guild[7];
        layer.guild8 = guild[8];
        layer.guild9 = guild[9];
        layer.guild10 = guild[10];
        layer.guild11 = guild[11];
        layer.guild12 = guild[12];
        layer.guild13 = guild[13];
        layer.guild14 = guild[14];
        layer.guild15 = guild[15];
        layer.guild16 = guild[16];
        layer.guild17 = guild[17];
        // Two extra panels sit beside the numbered ones and also start inactive.
        layer.guild12_qian = Obj(root, "guild12_qian", false);
        layer.guild14_center = Obj(root, "guild14_center", false);
        // On guild2, selfXiaoshi starts active while point and roto start inactive. On guild3,
        // point starts inactive too.
        layer.selfXiaoshi = Img(guild[2], "selfXiaoshi");
        layer.point = Img(guild[2], "point", false);
        layer.roto = Img(guild[2], "roto", false);
        layer.selfXiaoshi3 = Img(guild[3], "selfXiaoshi");
        layer.point3 = Img(guild[3], "point", false);
        layer.roto5 = Img(guild[5], "roto");
        layer.point8 = Img(guild[8], "point");
        layer.point11 = Img(guild[11], "point");
        layer.roto11 = Img(guild[11], "roto");
        layer.point13 = Img(guild[13], "point");
        layer.point14 = Img(guild[14], "point");
        layer.roto14 = Img(guild[14], "roto");
        // For guild15 and guild16, the layer stores the "image" children's GameObjects rather than
        // their Images.
        layer.image15 = Img(guild[15], "image").gameObject;
        layer.point16 = Img(guild[16], "point");
        layer.image16 = Img(guild[16], "image").gameObject;
        layer.point17 = Img(guild[17], "point");
        // The buttons sit on the overlay itself, so each step can be pressed whichever panel shows.
        layer.touch1 = Btn(root, "touch1");
        layer.onclick = Btn(root, "onclick");
        layer.onclick3 = Btn(root, "onclick3");
        layer.touch4 = Btn(root, "touch4");
        layer.onclick4 = Btn(root, "onclick4");
        layer.onclick5 = Btn(root, "onclick5");
        layer.onclick6 = Btn(root, "onclick6");
        layer.onclick7 = Btn(root, "onclick7");
        layer.onclick10 = Btn(root, "onclick10");
        layer.onclick12 = Btn(root, "onclick12");
        layer.onclick12_qian = Btn(root, "onclick12_qian");
        layer.onclick14_center = Btn(root, "onclick14_center");
        layer.onclick15 = Btn(root, "onclick15");
        layer.onclick16 = Btn(root, "onclick16");
    }

    static GameObject Crowd(GameObject parent, string name)
    {
        GameObject crowd = Obj(parent, name);
        // Five sprite children, ren1 to ren5. Only ren1 and ren5 get the shan1 and shan2 sprites
        // below them.
        for (int i = 1; i <= 5; i++)
        {
            GameObject ren = SpriteObj(crowd, "ren" + i);
            if (i == 1 || i == 5)
            {
                SpriteObj(ren, "shan1");
                SpriteObj(ren, "shan2");
            }
        }
        return crowd;
    }

    static GameObject Particles(GameObject parent, string name, params string[] systems)
    {
        GameObject group = Obj(parent, name);
        foreach (string system in systems)
        {
            // One child object per name, each with a single ParticleSystem.
            Add<ParticleSystem>(group, system);
        }
        return group;
    }

    static GameObject Burst(GameObject parent, string name)
    {
        // The burst object starts inactive. Callers get its GameObject.
        burst effect = Add<burst>(parent, name, false);
        effect.burst1 = SpriteObj(effect.gameObject, "burst1");
        effect.burst2 = SpriteObj(effect.gameObject, "burst2");
        return effect.gameObject;
    }

    // A banknote prefab: a sprite with a Rigidbody.
    static GameObject Banknote(string name)
    {
        GameObject note = SpriteObj(null, name);
        // The Rigidbody sits on the root object, and the value Engine.Prefab returns is what gets
        // stored.
        note.AddComponent<Rigidbody>();
        return Engine.Prefab(note);
    }

    // An object at parent (a root when parent is null), active or not.
    static GameObject Obj(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // False for worldPositionStays keeps the new object's local values as they are under
            // the parent.
            go.transform.SetParent(parent.transform, false);
        }
        if (!active)
        {
            // Deactivation happens after parenting. Children added later stay inactive in the
            // hierarchy while this object is off.
            go.SetActive(false);
        }
        return go;
    }

    static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        // Creates the object and returns only the added component; callers use .gameObject to
        // reach the object.
        return Obj(parent, name, active).AddComponent<T>();
    }

    static Image Img(GameObject parent, string name, bool active = true)
    {
        return Add<Image>(parent, name, active);
    }

    static Text Label(GameObject parent, string name, string text)
    {
        // A label is always created active.
        Text label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    static Button Btn(GameObject parent, string name, bool active = true)
    {
        GameObject go = Obj(parent, name, active);
        // The Image is added before the Button, and only the Button is returned.
        go.AddComponent<Image>();
        return go.AddComponent<Button>();
    }

    static GameObject SpriteObj(GameObject parent, string name, bool active = true)
    {
        GameObject go = Obj(parent, name, active);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    // Blank sprites named name0, name1, ...
    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Each sprite is a new empty Sprite. Sprites("day", 3) gives day0, day1 and day2.
            sprites[i] = new Sprite();
            sprites[i].name = name + i;
        }
        return sprites;
    }

    // A silent clip of the given length.
    static AudioClip Clip(string name, int seconds)
    {
        // The sample count is seconds times 44100, mono at 44100 Hz. Clip("music", 3) holds 132300
        // samples.
        return AudioClip.Create(name, seconds * 44100, 1, 44100, false);
    }
}
