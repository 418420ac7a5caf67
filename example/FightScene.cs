// The Theme1-Theme4 scenes (one builder): the fight. Fighters face along x; a limb collider
// reaches an enemy standing at minDistancePlayer, and an enemy's hand reaches the fighter.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>Enemies a level sends (its target), for the level data and the level objects alike.</summary>
    static int EnemiesIn(int level) { return 2 + level / 5; }

    /// <summary>
    /// Builds the fight scene that all four themes share: managers and effect prefabs, the HUD, the
    /// enemy pool, the fighters and levels, then a camera on the fighter chosen in the menu and an
    /// inactive tutorial aimed at that same fighter.
    /// </summary>
    static void Theme()
    {
        GameObject managers = Obj("GameManager");
        GameManager game = managers.AddComponent<GameManager>();
        UiManager ui = managers.AddComponent<UiManager>();
        // BuildHud fills this same UiManager afterwards, and AdMobManager's continue path reads
        // playerHealth and playAreaUi through this reference, so the assignment has to stay.
        game._uiManager = ui;
        game._hitParticle = Engine.Prefab(Obj("HitEffect"));
        game._hitParticle1 = Engine.Prefab(Obj("PunchEffect"));
        game._specialHitEffect = Engine.Prefab(Obj("SpecialHitEffect"));
        GameObject popup = Engine.Prefab(Obj("ScorePopup"));
        popup.AddComponent<TextMesh>();
        popup.AddComponent<ScoreParticle>();
        game.scorePopUpeffect = popup;
        Add<Buttons>("Buttons");
        Add<takeScreenShot>("takeScreenShot");
        BuildHud(ui);

        GameObject strip = Obj("DownStrip");
        for (int i = 0; i < 3; i++) Img("Strip" + i, strip);
        // Three camera points, each one unit further back: i = 0 gives "Cam1Pos" at (0, 3, -8),
        // and i = 2 gives "Cam1Pos (2)" at (0, 3, -10).
        for (int i = 0; i < 3; i++) At(Obj(i == 0 ? "Cam1Pos" : "Cam1Pos (" + i + ")"), 0, 3, -8 - i);

        EnemyManager enemies = Add<EnemyManager>("EnemyManager");
        enemies._enemies = new List<EnemyCharacter>();
        // Sixteen prefabs, Enemy1 to Enemy16, so array index k holds Enemy(k + 1).
        enemies._enemisPrefab = Enumerable.Range(1, 16).Select(EnemyPrefab).ToArray();

        // PlayerPrefs.GetInt gives 0 when the key is unset, which picks the first fighter. The
        // value indexes the five-entry fighter array below, so a stored value outside 0 to 4
        // throws.
        int chosen = PlayerPrefs.GetInt("CurrentPlayer");
        LevelsManager levels = Add<LevelsManager>("LevelsManager");
        levels.camPos = new GameObject[3];
        levels.startPos = Enumerable.Range(0, 5).Select(i => Obj("StartPos" + i)).ToArray();
        // Select passes each name with its index 0 to 4, so the fighter order matches
        // Scenes.Fighters and the stored CurrentPlayer.
        levels.currentplayer = Fighters.Select(Fighter).ToArray();
        // Builds Level0 to Level40; index 40 is the endless level and has no spawners.
        levels.levls = Enumerable.Range(0, 41).Select(Level).ToArray();
        // Three endless spawners with no parent, all with hit power 20: t = 5 gives the enemyType
        // of value 4 coming from the left, while t = 6 gives value 5 and t = 8 gives value 7, both
        // from the right.
        levels.Enemyes = new[] { 5, 6, 8 }.Select(t => Engine.Prefab(Spawner("EndlessSpawner" + t, null, (enemyType)(t - 1), t % 2 == 0, 20))).ToArray();

        // Starts at the same point as the first Cam1Pos.
        GameObject camera = At(Obj("Main Camera"), 0, 3, -8);
        camera.AddComponent<AudioListener>();
        CameraEffect follow = camera.AddComponent<CameraEffect>();
        // The same transform is handed to the tutorial dummy below, so the camera and the dummy
        // both target the chosen fighter.
        follow.target = levels.currentplayer[chosen].transform;
        follow.yOffset = 2;
        follow.distance = 6;

        // Built inactive; LevelsManager holds it as tutoreialObj.
        TutorialManager tutorial = Add<TutorialManager>("TutoRilal", null, false);
        levels.tutoreialObj = tutorial.gameObject;
        tutorial._arrow = Img("Arrow", tutorial.gameObject);
        tutorial._textBoard = Img("TextBoard", tutorial.gameObject);
        tutorial.textTuto = Txt("TutorialText", tutorial.gameObject);
        // The dummy stands six units along x, beyond its minDistancePlayer of 1.2, which is the
        // same stopping distance the enemy prefabs use.
        TutoEnemyCharacter dummy = At(Obj("TutorialEnemy", tutorial.gameObject), 6, 0, 0).AddComponent<TutoEnemyCharacter>();
        dummy.gameObject.AddComponent<Animator>();
        dummy.player = follow.target;
        dummy.weapon = Obj("Weapon", dummy.gameObject).AddComponent<MeshFilter>();
        dummy.mainMesh = Obj("Mesh", dummy.gameObject);
        dummy.extraMesh = Obj("ExtraMesh", dummy.gameObject);
        dummy.minDistancePlayer = 1.2f;
        dummy.distance = 4;
        dummy.speed = 3;

        Add<LerpLight>("Lights").DirectionLights = Add<Light>("Directional Light");
        Add<HelicopterFan>("HelicopterFan").speed = 360;
    }

    /// <summary>
    /// Builds the canvas: the play area starts active, while the pause, level complete, level fail
    /// and continue video pages start inactive.
    /// </summary>
    static void BuildHud(UiManager ui)
    {
        GameObject canvas = Obj("Canvas");
        ui.playAreaUi = Obj("PlayArea", canvas);
        ui.playerHealth = Img("PlayerHealth", ui.playAreaUi);
        ui.score = Txt("Score", ui.playAreaUi);
        ui.hits = Txt("Hits", ui.playAreaUi);
        ui.target = Txt("Target", ui.playAreaUi);
        ui.stars = Enumerable.Range(1, 3).Select(i => Img("Star" + i, ui.playAreaUi)).ToArray();
        ui.soundTarget = Img("SoundButton", ui.playAreaUi);
        ui.soundOn = new Sprite { name = "SoundOn" };
        ui.soundOff = new Sprite { name = "SoundOff" };
        ui.pauseUi = Img("PausePage", canvas, false).gameObject;

        ui.levelComplete = Add<ForMenuAnimations>("LevelCompletePage", canvas, false);
        ui.levelComplete._page = Pages.levelComplete;
        GameObject complete = ui.levelComplete.gameObject;
        ui.levlCompTarget = Txt("CompleteTarget", complete);
        ui.levlCompTime = Txt("CompleteTime", complete);
        ui.levelCompHits = Txt("CompleteHits", complete);
        ui.levelCompreward = Txt("CompleteReward", complete);
        ui.totalScoreVal = Txt("CompleteTotal", complete);
        ui.levelCompleteStars = Enumerable.Range(1, 3).Select(i => Img("CompleteStar" + i, complete)).ToArray();
        CheckForNext next = Add<CheckForNext>("CheckForNext", complete);
        // The facts panel, and the reward panel inside it, start hidden; CheckForNext holds the
        // panel and its close button.
        next.Is_FactShow = true;
        next.FactObj = Obj("FactsPanel", complete, false);
        next.is_factclose = Btn("FactClose", next.FactObj).gameObject;
        FightingFacts facts = Add<FightingFacts>("FightingFacts", next.FactObj);
        facts.RewarsText = Txt("ShareReward", facts.gameObject);
        facts.RewardCollectText = Txt("CollectReward", facts.gameObject);
        facts.RewardObj = Obj("RewardPanel", facts.gameObject, false);

        ui.levelFail = Add<ForMenuAnimations>("LevelFailPage", canvas, false);
        ui.levelFail._page = Pages.levelFail;
        levelfail fail = ui.levelFail.gameObject.AddComponent<levelfail>();
        // Two headings, one for a normal level and one for the endless run, both built active
        // under the fail page.
        fail.Levelobj = Txt("LevelFailed", fail.gameObject, "Level Failed").gameObject;
        fail.Unlobj = Txt("EndlessOver", fail.gameObject, "Endless Brawl Over").gameObject;
        fail.time = Txt("FailTime", fail.gameObject);
        fail.reward = Txt("FailReward", fail.gameObject);
        fail.hits = Txt("FailHits", fail.gameObject);
        fail.target = Txt("FailDefeated", fail.gameObject);

        // This is the continue page that AdMobManager hides, showing the play area again, once a
        // rewarded video restores the fighter's health.
        ui.levelfailvideo = Add<ForMenuAnimations>("ContinueVideoPage", canvas, false);
        watchvideo video = ui.levelfailvideo.gameObject.AddComponent<watchvideo>();
        video.RoundBar = Img("VideoCountdown", video.gameObject);
        video.AllButtons = new[] { Btn("WatchButton", video.gameObject).gameObject, Btn("CloseButton", video.gameObject).gameObject };
    }

    /// <summary>A fighter: tagged Player, with its limbs under the animated model (one of each pair reaches forward) and the line-cast target.</summary>
    static GameObject Fighter(string name, int index)
    {
        // Callers pass an index of 0 to 4, so every fighter is built inactive.
        GameObject root = Obj(name, null, index < 0);
        root.tag = "Player";
        CharacterController body = root.AddComponent<CharacterController>();
        body.radius = 0.4f;
        body.center = new Vector3(0, 1, 0);
        CharacterControl control = root.AddComponent<CharacterControl>();
        root.AddComponent<SwipeInput>();
        GameObject model = Obj("Model", root);
        model.AddComponent<Animator>().swingTriggers = new[] { "Hit" };
        control.isMineControl = true;
        control.damage = 4;
        control.speed = 2;
        // Hands sit at height 1.3 and legs at 0.6. The 0.8-deep box at reach 0.9 spans 0.5 to 1.3,
        // which covers an enemy at minDistancePlayer 1.2, while the box at -0.3 spans -0.7 to 0.1.
        control.handCollider1 = Limb("Hand1", model, false, 1.3f, 0.9f);
        control.handCollider2 = Limb("Hand2", model, false, 1.3f, -0.3f);
        control.legCollider1 = Limb("Leg1", model, true, 0.6f, 0.9f);
        control.legCollider2 = Limb("Leg2", model, true, 0.6f, -0.3f);
        // Three units ahead at height 0.5, under the root rather than under the model.
        control.lineCastTarget = At(Obj("LineCastTarget", root), 0, 0.5f, 3).transform;
        return root;
    }

    /// <summary>
    /// A trigger box that HandCollider marks as a leg or a hand; it stays enabled, unlike an enemy
    /// hand.
    /// </summary>
    static GameObject Limb(string name, GameObject fighter, bool leg, float height, float reach)
    {
        GameObject limb = At(Obj(name, fighter), 0, height, reach);
        BoxCollider box = limb.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(0.3f, 0.3f, 0.8f);
        limb.AddComponent<HandCollider>().leg = leg;
        return limb;
    }

    /// <summary>An enemy prefab: tagged Enemy, with its Animator, body, meshes, health bar, hands and weapon.</summary>
    static GameObject EnemyPrefab(int number)
    {
        GameObject root = Engine.Prefab(Obj("Enemy" + number));
        root.tag = "Enemy";
        // Same capsule as a fighter: radius 0.4, centre one unit up.
        CharacterController body = root.AddComponent<CharacterController>();
        body.radius = 0.4f;
        body.center = new Vector3(0, 1, 0);
        EnemyCharacter enemy = root.AddComponent<EnemyCharacter>();
        enemy._self = root.AddComponent<Animator>();
        enemy._self.swingTriggers = new[] { "Hit" };
        enemy.mainMesh = Obj("Mesh", root);
        enemy.mainMesh.AddComponent<SkinnedMeshRenderer>().material = new Material { name = "Skin" };
        enemy.extraMesh = Obj("ExtraMesh", root);
        enemy.weapon = Obj("Weapon", root).AddComponent<MeshFilter>();
        GameObject bar = Obj("HealthBar", root);
        enemy.Healthui = Img("Health", bar);
        // Same height and reaches as a fighter's hands, so the forward hand at 0.9 reaches a
        // fighter 1.2 away.
        enemy.handcollider1 = EnemyHand("Hand1", root, 0.9f);
        enemy.handCollider2 = EnemyHand("Hand2", root, -0.3f);
        enemy.minDistancePlayer = 1.2f;
        enemy.speed = 3;
        return root;
    }

    static BoxCollider EnemyHand(string name, GameObject enemy, float reach)
    {
        BoxCollider hand = At(Obj(name, enemy), 0, 1.3f, reach).AddComponent<BoxCollider>();
        hand.isTrigger = true;
        // Starts disabled, and HandCollider.enemy sets it apart from the fighter's limbs.
        hand.enabled = false;
        hand.size = new Vector3(0.3f, 0.3f, 0.8f);
        hand.gameObject.AddComponent<HandCollider>().enemy = true;
        return hand;
    }

    /// <summary>
    /// Parented to its level, or left at the root when level is null, as for the endless spawners;
    /// canGoBackFor is 1 for every spawner.
    /// </summary>
    static GameObject Spawner(string name, GameObject level, enemyType type, bool fromRight, float hitPower)
    {
        EnemyCreator creator = Add<EnemyCreator>(name, level);
        creator._type = type;
        creator.fromRight = fromRight;
        creator.hitPower = hitPower;
        creator.canGoBackFor = 1;
        return creator.gameObject;
    }

    /// <summary>
    /// A level: one spawner per enemy it sends, alternating sides, and one more last, since
    /// LevelsManager turns the last spawner off. Level 40 is the endless level.
    /// </summary>
    static GameObject Level(int number)
    {
        GameObject level = Obj("Level" + number, null, false);
        if (number == 40) return level;
        // Makes EnemiesIn(number) + 1 spawners. For level 7 the target is 2 + 7 / 5 = 3, so i runs
        // from 0 to 3, giving EnemyCreator0 to EnemyCreator3: even ones are _enemy5 from the
        // right, odd ones are _enemy6 from the left, and all have hit power 9.
        for (int i = 0; i <= EnemiesIn(number); i++)
            Spawner("EnemyCreator" + i, level, i % 2 == 0 ? enemyType._enemy5 : enemyType._enemy6, i % 2 == 0, 2 + number);
        return level;
    }
}
