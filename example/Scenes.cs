/*
 * Builds the game's two scenes in code and registers them with Engine. Register stores MainMenu
 * and Board as the builders for scene indexes 0 and 1. Each builder creates named GameObjects
 * through Make, which sets the parent and the starting active state, then attaches the components
 * and values that the scripts find by name. Board runs in a fixed order: the 41 field objects, the
 * planet data from the planets table, the rockets and dice, the HUD labels, the menus that start
 * hidden, and finally every controller on one GameControl object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code as the engine would load them: scene 0 is the main menu, scene 1
/// the board, with the objects, components, parents and values that the scripts look up.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets the length of the fields array, and every rocket's FollowThePath gets that same array
    /// as its waypoints.
    /// </summary>
    public const int FieldCount = 41; // Field00..Field39 around the board, Field40 the stop gas
    /// <summary>
    /// Copied unchanged into each rocket's FollowThePath.moveSpeed.
    /// </summary>
    public const float RocketSpeed = 10;

    // Field, name, price, colour code, rent for levels 0 to 5, level-up, total exploration, mortgage.
    static readonly (int field, string name, float price, int colorCode, double[] rentPrices, double levelUpPrice, double totalExplorationPrice, double mortgagePrice)[] planets =
    {
        (1, "Mercúrio", 60, 0, new double[] { 6, 30, 90, 240, 300, 360 }, 50, 250, 30),
        (2, "Vênus", 60, 0, new double[] { 6, 30, 90, 240, 300, 360 }, 50, 250, 30),
        (4, "Lua", 100, 1, new double[] { 10, 50, 150, 400, 500, 600 }, 50, 250, 50),
        (5, "Marte", 100, 1, new double[] { 10, 50, 150, 400, 500, 600 }, 50, 250, 50),
        (7, "Fobos", 120, 1, new double[] { 12, 60, 180, 480, 600, 720 }, 50, 250, 60),
        (9, "Deimos", 140, 2, new double[] { 14, 70, 210, 560, 700, 840 }, 50, 250, 70),
        (12, "Ceres", 140, 2, new double[] { 14, 70, 210, 560, 700, 840 }, 50, 250, 70),
        (13, "Júpiter", 160, 2, new double[] { 16, 80, 240, 640, 800, 960 }, 50, 250, 80),
        (15, "Io", 180, 3, new double[] { 18, 90, 270, 720, 900, 1080 }, 100, 500, 90),
        (17, "Europa", 180, 3, new double[] { 18, 90, 270, 720, 900, 1080 }, 100, 500, 90),
        (18, "Ganimedes", 200, 3, new double[] { 20, 100, 300, 800, 1000, 1200 }, 100, 500, 100),
        (19, "Calisto", 220, 4, new double[] { 22, 110, 330, 880, 1100, 1320 }, 100, 500, 110),
        (21, "Saturno", 220, 4, new double[] { 22, 110, 330, 880, 1100, 1320 }, 100, 500, 110),
        (25, "Titã", 240, 4, new double[] { 24, 120, 360, 960, 1200, 1440 }, 100, 500, 120),
        (26, "Encélado", 260, 5, new double[] { 26, 130, 390, 1040, 1300, 1560 }, 150, 750, 130),
        (28, "Urano", 260, 5, new double[] { 26, 130, 390, 1040, 1300, 1560 }, 150, 750, 130),
        (31, "Titânia", 280, 5, new double[] { 28, 140, 420, 1120, 1400, 1680 }, 150, 750, 140),
        (33, "Netuno", 300, 6, new double[] { 30, 150, 450, 1200, 1500, 1800 }, 150, 750, 150),
        (34, "Tritão", 300, 6, new double[] { 30, 150, 450, 1200, 1500, 1800 }, 150, 750, 150),
        (35, "Plutão", 320, 6, new double[] { 32, 160, 480, 1280, 1600, 1920 }, 150, 750, 160),
        (37, "Caronte", 350, 7, new double[] { 35, 175, 525, 1400, 1750, 2100 }, 200, 1000, 175),
        (39, "Éris", 400, 7, new double[] { 40, 200, 600, 1600, 2000, 2400 }, 200, 1000, 200),
    };

    /// <summary>
    /// Assigns the two builder delegates by index, so calling it again just overwrites slots 0 and
    /// 1 with the same methods.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = MainMenu;
        Engine.scenes[1] = Board;
    }

    /// <summary>
    /// Both buttons call methods on the single MainMenuBtns component that sits on the canvas.
    /// </summary>
    static void MainMenu()
    {
        var canvas = Make("Canvas");
        var buttons = canvas.AddComponent<MainMenuBtns>();
        Make("NewGameBtn", canvas).AddComponent<Button>().onClick = buttons.NewGameBtn;
        Make("ExitBtn", canvas).AddComponent<Button>().onClick = buttons.ExitBtn;
    }

    /// <summary>
    /// All lookups here go by object name, and the tests reach objects the same way ("Field01",
    /// "DicesManager", "PlanetBuyBtn"). Renaming an object therefore breaks every lookup that uses
    /// it.
    /// </summary>
    static void Board()
    {
        // The board's squared path: Field00 in a corner, ten fields a side, the stop gas inside by Field10.
        var fields = new GameObject[FieldCount];
        // Traced positions: i=0 gives (10,0), i=10 gives (0,0), i=15 gives (0,5), i=20 gives
        // (0,10), i=25 gives (5,10), i=30 gives (10,10), i=35 gives (10,5), i=39 gives (10,1).
        // Field40 is placed at (1,1).
        for (int i = 0; i < FieldCount; i++)
        {
            // The "00" format pads to two digits, so the names run Field00 to Field40 and sort in
            // board order.
            fields[i] = Make("Field" + i.ToString("00"));
            // Each boundary index is caught by the earlier branch: 10 gives (0,0) and 20 gives
            // (0,10). The next branch's formula would give the same point at those indexes, so the
            // corners line up either way.
            fields[i].transform.position = i == 40 ? new Vector2(1, 1) : i <= 10 ? new Vector2(10 - i, 0)
                : i <= 20 ? new Vector2(0, i - 10) : i <= 30 ? new Vector2(i - 20, 10) : new Vector2(10, 40 - i);
        }
        // Only the 22 fields listed in the table get a Planet and a BoxCollider2D. The other
        // fields have nothing but a transform, which serves as a waypoint.
        foreach (var p in planets)
        {
            // The tuple's field number doubles as the waypoint index. For example, Mercúrio with
            // field 1 goes on Field01.
            var planet = fields[p.field].AddComponent<Planet>();
            // Planet's fields are non-public, so they are set by name through Serialize instead of
            // by assignment.
            Serialize(planet, "price", p.price);
            Serialize(planet, "namePlanet", p.name);
            Serialize(planet, "colorCode", p.colorCode);
            // The six entries line up with rent levels 0 to 5. The PlanetFixedText rows list them
            // in the same order, from Aluguel to Nível MAX.
            Serialize(planet, "rentPrices", p.rentPrices);
            Serialize(planet, "levelUpPrice", p.levelUpPrice);
            Serialize(planet, "totalExplorationPrice", p.totalExplorationPrice);
            Serialize(planet, "mortgagePrice", p.mortgagePrice);
            fields[p.field].AddComponent<BoxCollider2D>();
        }

        // Creates Rocket01 to Rocket04, with Player names "Jogador 1" to "Jogador 4". All four
        // share the one fields array as their waypoints.
        for (int n = 1; n <= 4; n++)
        {
            var rocket = Make("Rocket0" + n);
            rocket.AddComponent<Player>().namePlayer = "Jogador " + n;
            var path = rocket.AddComponent<FollowThePath>();
            path.waypoints = fields;
            path.moveSpeed = RocketSpeed;
            rocket.AddComponent<SpriteRenderer>();
        }
        // Creates Dice01 and Dice02, one SpriteRenderer and one Dice each.
        for (int n = 1; n <= 2; n++)
        {
            var dice = Make("Dice0" + n);
            dice.AddComponent<SpriteRenderer>();
            dice.AddComponent<Dice>();
        }
        // Clicking "DicesManager" is how the tests roll, and the BoxCollider2D added here gives
        // that object a collider.
        var dicesManager = Make("DicesManager");
        dicesManager.AddComponent<DicesManager>();
        dicesManager.AddComponent<BoxCollider2D>();

        var canvas = Make("Canvas");
        // Adds five labels per player. Only MoveText starts with any text, the ">" marker. The
        // tests expect that marker to be shown only for the player whose turn it is.
        for (int n = 1; n <= 4; n++)
        {
            Label("Player0" + n + "MoveText", canvas, ">");
            Label("Player0" + n + "Text", canvas);
            Label("Player0" + n + "FundsText", canvas);
            Label("Player0" + n + "GasText", canvas);
            Label("Player0" + n + "ShipLevelText", canvas);
        }
        var endTurn = Make("EndTurnBtn", canvas);
        // The EndTurnBtn component and its button sit on the same object, and onClick goes
        // straight to EndTurnBtnAction.
        endTurn.AddComponent<Button>().onClick = endTurn.AddComponent<EndTurnBtn>().EndTurnBtnAction;
        var gameOverBtn = Make("GameOverBtn", canvas);
        // Kept in a variable because the MainMenuBtn inside WhoWinsAlert is also wired to this
        // same GameOverBtn component.
        var gameOver = gameOverBtn.AddComponent<GameOverBtn>();
        gameOverBtn.AddComponent<Button>().onClick = gameOver.GameOverBtnAction;
        Label("FeeText", Make("FeeCamp", canvas));
        Label("RoundTaxText", Make("RoundTaxCamp", canvas));

        // Passing false creates the alert inactive. It and its children stay hidden until
        // something activates it.
        var whoWins = Make("WhoWinsAlert", canvas, false);
        Label("WhoWinsText", whoWins);
        Make("MainMenuBtn", whoWins).AddComponent<Button>().onClick = gameOver.MainMenuBtn;

        // GasPointsBtns lives on the menu itself, and all four buttons call methods on that one
        // instance.
        var gasMenu = Make("GasMenu", canvas, false);
        var gasBtns = gasMenu.AddComponent<GasPointsBtns>();
        Label("GasUnitText", gasMenu);
        Label("GasPriceText", gasMenu);
        Make("GasUnitMinusBtn", gasMenu).AddComponent<Button>().onClick = gasBtns.GasUnitMinusBtn;
        Make("GasUnitPlusBtn", gasMenu).AddComponent<Button>().onClick = gasBtns.GasUnitPlusBtn;
        Make("GasBuyBtn", gasMenu).AddComponent<Button>().onClick = gasBtns.GasBuyBtn;
        Make("GasNoBuyBtn", gasMenu).AddComponent<Button>().onClick = gasBtns.GasNoBuyBtn;

        // NewsAlert, PrizeAlert and TaxAlert each have a child named "OK". A lookup by the name
        // "OK" alone cannot tell these three apart.
        var newsAlert = Make("NewsAlert", canvas, false);
        Label("NewsAlertText", newsAlert);
        Make("OK", newsAlert).AddComponent<Button>().onClick = newsAlert.AddComponent<NewsBtns>().NewsAlertOkBtn;

        // One shared PlanetMenu carries every planet button, for buying, paying rent, evolving,
        // browsing and mortgaging. All of them call the single PlanetsBtns instance.
        var planetMenu = Make("PlanetMenu", canvas, false);
        var planetBtns = planetMenu.AddComponent<PlanetsBtns>();
        Make("PlanetMenuPanel", planetMenu).AddComponent<Image>();
        Label("PlanetNameText", planetMenu);
        Label("PlanetVariableText", planetMenu);
        // These rows are fixed text. They follow the rentPrices order, then levelUpPrice,
        // totalExplorationPrice and mortgagePrice, to match the values that PlanetVariableText
        // shows.
        Label("PlanetFixedText", planetMenu, "Aluguel\nNível 1\nNível 2\nNível 3\nNível 4\nNível MAX\n\nEvolução\nExploração total\nHipoteca");
        Label("PlanetRentText", planetMenu);
        Make("PlanetOkBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetOkBtn;
        Make("PlanetOkMaxLevelBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetOkMaxLevelBtn;
        Make("PlanetBuyBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetBuyBtn;
        Make("PlanetNoBuyBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetNoBuyBtn;
        Make("PlanetEvolveBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetEvolveBtn;
        Make("PlanetOkNotInPlanetBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetOkNotInPlanetBtn;
        Make("PlanetNoBuyNotInPlanetBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetNoBuyInPlanetBtn;
        Make("PlanetMortgageBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetMortgageBtn;
        Make("PlanetDismortgageBtn", planetMenu).AddComponent<Button>().onClick = planetBtns.PlanetDismortgageBtn;

        var prizeAlert = Make("PrizeAlert", canvas, false);
        Label("PrizeAlertText", prizeAlert);
        Make("OK", prizeAlert).AddComponent<Button>().onClick = prizeAlert.AddComponent<PrizePointBtns>().PrizeAlertOkBtn;

        var mechanicMenu = Make("SpaceMechanicMenu", canvas, false);
        var mechanicBtns = mechanicMenu.AddComponent<SpaceMechanicBtns>();
        Label("SpaceMechanicText", mechanicMenu);
        Label("SpaceMechanicLevelText", mechanicMenu);
        Make("yes", mechanicMenu).AddComponent<Button>().onClick = mechanicBtns.SpaceMechanicYesBtn;
        Make("no", mechanicMenu).AddComponent<Button>().onClick = mechanicBtns.SpaceMechanicNoBtn;

        var taxAlert = Make("TaxAlert", canvas, false);
        Label("TaxAlertText", taxAlert);
        Make("OK", taxAlert).AddComponent<Button>().onClick = taxAlert.AddComponent<TaxPointBtns>().TaxAlertOkBtn;

        // The controllers start after the rockets' Player.
        var control = Make("GameControl");
        // All eleven controllers share one GameObject, so they become active together, in the
        // order they are added.
        control.AddComponent<GameControl>();
        control.AddComponent<EndTurnControl>();
        control.AddComponent<FeeControl>();
        control.AddComponent<RoundTaxControl>();
        control.AddComponent<GameOverControl>();
        control.AddComponent<GasPointsControl>();
        control.AddComponent<NewsControl>();
        control.AddComponent<PlanetsControl>();
        control.AddComponent<PrizePointControl>();
        control.AddComponent<SpaceMechanicControl>();
        control.AddComponent<TaxPointControl>();
    }

    /// <summary>
    /// The parent is set before SetActive, so an object created with active false is hidden under
    /// its parent from the start. Without a parent, the object stays at the scene root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// A label is a child object carrying a Text component. Its text defaults to empty until a
    /// script writes it.
    /// </summary>
    static void Label(string name, GameObject parent, string text = "")
    {
        Make(name, parent).AddComponent<Text>().text = text;
    }

    // Sets a [SerializeField] as the engine's scene loader does.
    static void Serialize(object component, string field, object value)
    {
        // Type.GetField with these flags searches only the component's own runtime type. It
        // returns null for a missing name or for a private field declared on a base class, and the
        // SetValue call then throws while the scene is being built.
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);
    }
}
