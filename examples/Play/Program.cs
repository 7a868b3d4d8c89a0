// The start: does the host's part for the "mainlevel" scene, building its objects and wiring them as
// its scene file would in Unity, then plays a short course through the stand-in's frames.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    /// <summary>
    /// Static initializers run in textual order, so core and player exist before the AddComponent
    /// lines below. Both join Host.world first, so each frame reaches core's behaviours first, in
    /// the order they were added.
    /// </summary>
    static GameObject core = new GameObject("Core"), player = new GameObject("Player") { tag = "player" };
    static LevelManager levelManager = core.AddComponent<LevelManager>();
    static UIManager uiManager = core.AddComponent<UIManager>();
    static QuestManager questManager = core.AddComponent<QuestManager>();
    static PlayerController playerController = player.AddComponent<PlayerController>();

    public static void Main()
    {
        AudioManager audioManager = core.AddComponent<AudioManager>();
        audioManager.effectPlayer = core.AddComponent<AudioSource>();
        audioManager.jumpClip = audioManager.coinPickupClip = audioManager.enemyHurtClip = audioManager.reviveClip = new AudioClip();
        uiManager.questManager = questManager;
        uiManager.gameplayNavigation = new GameObject("GameplayNavigation");
        uiManager.finishNavigation = new GameObject("FinishNavigation");
        uiManager.questionDialog = new GameObject("QuestionDialog");
        uiManager.questionText = text();
        // Two slots, because showQuestion writes answers[i] into answerTexts[i]; each question
        // made in level() has exactly two answers.
        uiManager.answerTexts = new[] { text(), text() };
        uiManager.lifeText = text();
        uiManager.scoreText = text();

        // Prefabs are assets, not scene objects: an inactive holder keeps them out of the frames.
        GameObject prefabs = new GameObject("Prefabs");
        // Instantiate copies a prefab's tree without this parent and with the prefab's own
        // activeSelf, which is true, so copies take part in frames while these originals do not.
        prefabs.SetActive(false);
        GameObject fireBall = thing(prefabs, "fireball", 0, 0);
        fireBall.AddComponent<Rigidbody2D>();
        FireBallController fireBallController = fireBall.AddComponent<FireBallController>();
        fireBallController.speed = 10;
        fireBallController.damageToGive = 1;
        fireBallController.impactEffect = thing(prefabs, "impact", 0, 0);
        fireBallController.impactEffect.AddComponent<DestroyObjectOverTime>().lifetime = 0.5f;
        GameObject deathEffect = thing(prefabs, "death", 0, 0);
        // A copy made by Instantiate keeps isPlaying true through its member copy, so each copied
        // effect starts out playing.
        deathEffect.AddComponent<ParticleSystem>().Play();
        deathEffect.AddComponent<DestroyFinishedParticle>();

        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        playerController.moveSpeed = 5;
        playerController.jumpHeight = 12;
        playerController.groundCheck = thing(player, "groundcheck", 0, -1).transform;
        playerController.groundCheckRadius = 0.3f;
        // 1 << 8 = 256 selects layer 8 alone. Every object from thing() carries a Collider2D, so
        // this mask keeps the player's own probes (layer 0) out of OverlapCircle and lets the
        // layer-8 ground in.
        playerController.whatIsGround = 1 << 8;
        playerController.firePoint = thing(player, "firepoint", 1, 0).transform;
        playerController.fireBall = fireBall;
        // Chained assignments give every listed field the same instance.
        playerController.levelManager = questManager.levelManager = levelManager;
        playerController.questManager = questManager;
        playerController.uiManager = questManager.uiManager = levelManager.uiManager = uiManager;
        playerController.audioManager = audioManager;
        questManager.playerController = levelManager.playerController = playerController;
        PlayerColider playerColider = player.AddComponent<PlayerColider>();
        playerColider.uiManager = uiManager;
        playerColider.questManager = questManager;
        playerColider.playerController = playerController;
        // The stomp probe sits one unit under the player, so with the player at (10, 1) it lands
        // on (10, 0), where level() puts level 0's enemy.
        HurtEnemy stomp = thing(player, "stomp", 0, -1).AddComponent<HurtEnemy>();
        stomp.damageToGive = 1;
        stomp.bounceOnenemy = 8;

        levelManager.levelContainer = new GameObject("LevelContainer").transform;
        // level() places template id at x = 100·id: level 0 at 0, level 1 at 100.
        levelManager.levelTemplate = new[] { level(0, "2 + 3 = ?", deathEffect), level(1, "4 x 3 = ?", deathEffect) };
        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<CameraController>().YOffset = 2;

        step("The main level starts", () => "camera at " + camera.transform.position);
        // Axes persist until set again, unlike button-downs, which Host.Frame clears after each
        // frame; so Horizontal stays 1 through the jump until it is set to 0.
        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        step("Run right", () => "velocity " + velocity() + ", facing " + (player.transform.localScale.x < 0 ? "left" : "right"));
        CrossPlatformInputManager.SetButtonDown("Jump");
        step("Jump", () => "velocity " + velocity());
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        // The indices used below follow the order in which level() makes a layout's children: 0
        // ground, 1 coin, 2 question box, 3 enemy, 4 spike, 5 finish, 6 second ground. Reordering
        // level() shifts them.
        Transform layout = levelManager.levelContainer.GetChild(0);
        touch(layout.GetChild(1).gameObject);
        step("Pick the coin", null);
        touch(layout.GetChild(2).gameObject);
        step("Touch the question box", () => "answers " + uiManager.answerTexts[0].text + " / " + uiManager.answerTexts[1].text);
        // Both templates set rightAnswer = 1, so answer 1 is the right one: "5" for 2 + 3, "12"
        // for 4 x 3, each worth 20 points.
        questManager.answerQuestion(1);
        step("Answer \"" + uiManager.answerTexts[1].text + "\"", null);

        // The enemy is the only object level() gives an EnemyHealthManager, so the depth-first
        // search finds it.
        EnemyHealthManager enemy = layout.GetComponentInChildren<EnemyHealthManager>();
        player.transform.position = new Vector3(7, 0, 0);
        CrossPlatformInputManager.SetButtonDown("Fire1");
        // FindObjectOfType skips inactive hierarchies, so the prefab under Prefabs is passed over
        // and only a copy outside that holder can be found.
        step("Fire", () => "fireball at " + UnityEngine.Object.FindObjectOfType<FireBallController>().transform.position);
        // Host simulates no motion or overlap, so the fireball's trigger with the enemy's collider
        // is sent directly.
        UnityEngine.Object.FindObjectOfType<FireBallController>().gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        step("The fireball hits the enemy", () => "enemy health " + enemy.enemyHealth);
        player.transform.position = new Vector3(10, 1, 0);
        stomp.gameObject.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        step("Stomp the enemy", () => "velocity " + velocity() + ", enemy shown " + enemy.gameObject.activeSelf);
        touch(layout.GetChild(4).gameObject);
        step("Touch the spike", null);
        touch(levelManager.getCurrentLevel().checkpointManager.checkpoints[1]);
        step("Enter the second checkpoint", () => "respawn point " + levelManager.currentCheckpoint.transform.position);
        touch(layout.GetChild(5).gameObject);
        step("Enter the finish zone", null);
        CrossPlatformInputManager.SetButtonDown("Finish");
        // detail runs after the frame, by which time any Destroys made during it have unparented
        // their objects, so childCount counts only the layouts still held.
        step("Press Finish", () => "layouts held " + levelManager.levelContainer.childCount);
    }

    /// <summary>
    /// A level template: two checkpoints, one question, and a layout of ground, coin, question box,
    /// enemy, spike and finish zone along x from where the level starts.
    /// </summary>
    static LevelTemplate level(int id, string question, GameObject deathEffect)
    {
        LevelTemplate template = thing(null, "level", 100 * id, 0).AddComponent<LevelTemplate>();
        template.levelId = id;
        template.checkpointManager = thing(template.gameObject, "checkpoints", 0, 0).AddComponent<CheckpointManager>();
        thing(template.checkpointManager.gameObject, "checkpoint", 0, 0).AddComponent<CheckpointArea>();
        // Checkpoints sit at the template's x and x + 16, e.g. 100 and 116 for level 1.
        thing(template.checkpointManager.gameObject, "checkpoint", 16, 0).AddComponent<CheckpointArea>();
        template.questionManager = thing(template.gameObject, "questions", 0, 0).AddComponent<QuestionManager>();
        // rightAnswer 1 picks the second answer, "5" or "12"; id keeps its default of 0.
        template.questionManager.questions = new[] { new QuestionTemplate { question = question, answers = new[] { "10", id == 0 ? "5" : "12" }, rightAnswer = 1, points = 20 } };
        // layout and levelDesign name one object, so the parts below become that design's children
        // in creation order.
        GameObject layout = template.levelDesign = thing(template.gameObject, "layout", 0, 0);
        thing(layout, "ground", 0, -1).layer = 8;
        thing(layout, "coin", 3, 0).AddComponent<CoinPickup>().type = CoinType.Gold;
        thing(layout, "questionbox", 6, 0);
        GameObject enemy = thing(layout, "enemy", 10, 0);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Obstacle>().damageToGive = 1;
        EnemyPatrol patrol = enemy.AddComponent<EnemyPatrol>();
        patrol.moveSpeed = 1;
        patrol.wallCheck = thing(enemy, "wallcheck", -0.6f, 0).transform;
        patrol.edgeCheck = thing(enemy, "edgecheck", -0.6f, -1).transform;
        patrol.wallCheckRadius = 0.7f;
        patrol.whatIsGround = 1 << 8;
        EnemyHealthManager health = enemy.AddComponent<EnemyHealthManager>();
        health.enemyHealth = 2;
        health.core = core;
        health.deathEffect = deathEffect;
        health.pointsOnDeath = 50;
        thing(layout, "colider_spike", 13, 0).AddComponent<Obstacle>().damageToGive = 1;
        LevelLoader loader = thing(layout, "finish", 20, 0).AddComponent<LevelLoader>();
        loader.uiManager = uiManager;
        loader.levelManager = levelManager;
        // Made last, as child 6, so indices 0–5 stay put; it lies at (9.4, −1), exactly the
        // enemy's edge-check point (10 − 0.6, 0 − 1).
        thing(layout, "ground", 9.4f, -1).layer = 8;
        return template;
    }

    /// <summary>
    /// A tagged object with a collider, placed relative to its parent.
    /// </summary>
    static GameObject thing(GameObject parent, string tag, float x, float y)
    {
        GameObject made = new GameObject(tag) { tag = tag };
        made.AddComponent<Collider2D>();
        // Parenting comes before placing: SetParent keeps the world position, and the setter below
        // then works from the parent.
        made.transform.SetParent(parent?.transform);
        Vector3 at = parent?.transform.position ?? new Vector3();
        // The offset is added to the parent's world position and z is forced to 0; a checkpoint 16
        // to the right of a template at (100, 0) lands at (116, 0).
        made.transform.position = new Vector3(at.x + x, at.y + y, 0);
        return made;
    }

    static Text text() => new GameObject("Text").AddComponent<Text>();

    /// <summary>
    /// The engine's physics: the player reaches the thing, and both get the trigger.
    /// </summary>
    static void touch(GameObject thing)
    {
        player.transform.position = thing.transform.position;
        // The player's handlers run before the thing's; each side receives the other's Collider2D,
        // which every object here was given.
        player.SendMessage("OnTriggerEnter2D", thing.GetComponent<Collider2D>());
        thing.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
    }

    static string velocity() => $"({player.GetComponent<Rigidbody2D>().velocity.x:F1}, {player.GetComponent<Rigidbody2D>().velocity.y:F1})";

    static void step(string what, Func<string> detail)
    {
        // The frame runs first, so the printed state reflects this step's input, and any
        // button-downs set for the step are cleared by then; detail is evaluated last.
        Host.Frame(0.1f);
        Console.WriteLine(what.PadRight(28) + "| level " + (levelManager.currentLevel + 1) + " | life " + uiManager.lifeText.text + " | score " + uiManager.scoreText.text
            + " | dialog " + (uiManager.isQuestionDialogShown() ? "\"" + uiManager.questionText.text + "\"" : "closed")
            + " | controls " + (uiManager.finishNavigation.activeSelf ? "finish" : "gameplay") + " | player at " + player.transform.position + (detail == null ? "" : " | " + detail()));
    }
}
