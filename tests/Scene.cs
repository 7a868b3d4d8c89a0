// Builds the scene's core, player and level templates, wired as the main level wires them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class for level and player tests. Its constructor resets the host and builds the core
/// managers, the player and levelCount level templates, all cross-wired. It exposes helpers and
/// readouts that the tests assert on.
/// </summary>
public class Scene
{
    public GameObject core, player;
    public LevelManager levelManager;
    public QuestManager questManager;
    public UIManager uiManager;
    public AudioManager audioManager;
    public PlayerController playerController;
    public LevelTemplate[] levels;

    public Scene(int levelCount)
    {
        // Host.Reset clears what the previous test built. Test parallelization is turned off for
        // the whole assembly, so no two tests use this shared host at the same time.
        Host.Reset();
        core = new GameObject("Core");
        player = new GameObject("Player") { tag = "player" };
        levelManager = core.AddComponent<LevelManager>();
        questManager = core.AddComponent<QuestManager>();
        uiManager = core.AddComponent<UIManager>();
        audioManager = core.AddComponent<AudioManager>();
        audioManager.effectPlayer = core.AddComponent<AudioSource>();
        // Each clip is its own instance, so Assert.Same against sound can tell which effect played
        // last.
        audioManager.reviveClip = new AudioClip();
        audioManager.coinPickupClip = new AudioClip();
        audioManager.jumpClip = new AudioClip();
        audioManager.enemyHurtClip = new AudioClip();
        uiManager.questManager = questManager;
        uiManager.gameplayNavigation = new GameObject("Gameplay");
        uiManager.finishNavigation = new GameObject("Finish");
        uiManager.questionDialog = new GameObject("Dialog");
        uiManager.questionText = text();
        uiManager.answerTexts = new[] { text(), text() };
        uiManager.lifeText = text();
        uiManager.scoreText = text();

        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        playerController = player.AddComponent<PlayerController>();
        // The ground check sits at (0, -1) under the player and the fire point at (1, 0).
        // PlayerTests places its ground to match.
        playerController.groundCheck = child(player, 0, -1).transform;
        playerController.firePoint = child(player, 1, 0).transform;
        // The managers and the player components all hold the same instances, so changes made
        // through one are seen through the others.
        playerController.levelManager = questManager.levelManager = levelManager;
        playerController.questManager = questManager;
        playerController.uiManager = questManager.uiManager = levelManager.uiManager = uiManager;
        playerController.audioManager = audioManager;
        questManager.playerController = levelManager.playerController = playerController;
        PlayerColider playerColider = player.AddComponent<PlayerColider>();
        playerColider.uiManager = uiManager;
        playerColider.questManager = questManager;
        playerColider.playerController = playerController;

        // Each level: two checkpoints, two questions and a layout with a coin in it.
        levelManager.levelContainer = new GameObject("Container").transform;
        // levelTemplate and levels are the same array, so tests read the very templates the
        // manager loads from.
        levelManager.levelTemplate = levels = new LevelTemplate[levelCount];
        for (int id = 0; id < levelCount; id++)
        {
            levels[id] = new GameObject("Level").AddComponent<LevelTemplate>();
            levels[id].levelId = id;
            levels[id].checkpointManager = child(levels[id].gameObject, 0, 0).AddComponent<CheckpointManager>();
            // Checkpoints go at x = 10·id and 10·id + 5, for example 10 and 15 for level 1.
            // Parenting them in this order gives the sibling order that LevelTests expects to
            // become ids 0 and 1.
            thing<CheckpointArea>("checkpoint", 10 * id, 0).transform.SetParent(levels[id].checkpointManager.transform);
            thing<CheckpointArea>("checkpoint", 10 * id + 5, 0).transform.SetParent(levels[id].checkpointManager.transform);
            levels[id].questionManager = child(levels[id].gameObject, 0, 0).AddComponent<QuestionManager>();
            levels[id].questionManager.questions = new[] { question("First"), question("Second") };
            levels[id].levelDesign = child(levels[id].gameObject, 0, 0);
            // Each layout holds a coin at x = 3, which lets tests see whether a loaded layout is
            // active.
            thing<CoinPickup>("coin", 3, 0).transform.SetParent(levels[id].levelDesign.transform);
        }
    }

    /// <summary>
    /// Parents the new object first and then sets its position, so x and y are scene coordinates
    /// rather than offsets from the parent.
    /// </summary>
    public static GameObject child(GameObject parent, float x, float y)
    {
        GameObject made = new GameObject("Child");
        made.transform.SetParent(parent.transform);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>
    /// A tagged object with a trigger collider and a T.
    /// </summary>
    public static T thing<T>(string tag, float x, float y) where T : Component, new()
    {
        GameObject made = new GameObject(tag) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        made.AddComponent<Collider2D>();
        // Reuses an existing T if there is one. So thing<Collider2D> returns the collider just
        // added, and any other T is added beside it.
        return made.GetComponent<T>() ?? made.AddComponent<T>();
    }

    static Text text() => new GameObject("Text").AddComponent<Text>();

    /// <summary>
    /// Answer 1 is right and worth 20, so answerQuestion(1) scores 20 and answerQuestion(0) scores
    /// nothing.
    /// </summary>
    static QuestionTemplate question(string text) => new QuestionTemplate { question = text, answers = new[] { "wrong", "right" }, rightAnswer = 1, points = 20 };

    /// <summary>
    /// The engine's physics: the player touches the thing.
    /// </summary>
    public void touch(Component thing) => player.SendMessage("OnTriggerEnter2D", thing.GetComponent<Collider2D>());

    /// <summary>
    /// Life and score are read from the UI text, and sound is whatever clip was last put on the
    /// effect player.
    /// </summary>
    public string life => uiManager.lifeText.text;
    public string score => uiManager.scoreText.text;
    public AudioClip sound => audioManager.effectPlayer.clip;
}
