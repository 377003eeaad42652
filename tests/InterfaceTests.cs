using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Heroes2.Engine;
using Xunit;

namespace Heroes2.Tests
{
    public class InterfaceTests : System.IDisposable
    {
        readonly Canvas canvas;
        readonly BaseGameBehavior behavior;
        readonly GameObject prefabs = new GameObject("prefabs");

        /// <summary>
        /// A canvas and the dialog prefabs as the host registers them.
        /// </summary>
        public InterfaceTests()
        {
            canvas = new GameObject("Canvas").AddComponent<Canvas>();
            behavior = canvas.gameObject.AddComponent<BaseGameBehavior>();
            behavior.canvas = canvas;
            prefabs.SetActive(false);
            // Screen work other tests left queued
            foreach (FieldInfo f in typeof(PendingScreenUpdates).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (f.FieldType.Name.StartsWith("Queue"))
                    f.FieldType.GetMethod("Clear").Invoke(f.GetValue(null), null);

            Transform message = Add<Image>("message_0", prefabs.transform).transform;
            Add<Button>("button", message);
            Add<Text>("header", message);
            Add<Text>("message", message);
            Resources.Register("Prefabs/Dialog/message_0", message.gameObject);

            Transform yesNo = Add<Image>("message_yesorno", prefabs.transform).transform;
            Add<Button>("Yes", yesNo);
            Add<Button>("No", yesNo);
            Add<Text>("header", yesNo);
            Add<Text>("message", yesNo);
            Resources.Register("Prefabs/Dialog/message_yesorno", yesNo.gameObject);

            DataFiles.WriteIcn("SYSTEM", Enumerable.Range(0, 8).Select(i => DataFiles.Blank(50 + i, 20 + i)).ToArray());
        }

        public void Dispose()
        {
            Object.Destroy(canvas.gameObject);
            Object.Destroy(prefabs);
        }

        static T Add<T>(string name, Transform parent) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            if (typeof(T) == typeof(Button))
                go.AddComponent<Image>();
            return go.AddComponent<T>();
        }

        GameObject Piece(string texture)
        {
            return canvas.GetComponentsInChildren<Image>().First(i => i.sprite != null && i.sprite.texture.name == texture).gameObject;
        }

        static Image[] Slots(string container, string slot, Transform root)
        {
            Transform holder = Add<Image>(container, root).transform;
            return Enumerable.Range(1, 4).Select(i => Add<Image>(slot + i, holder)).ToArray();
        }

        [Fact]
        public void ClickOnASlotFocusesItsHeroOrCastle()
        {
            DataFiles.WriteTil("GROUND32", 64, 32, 32, (t, x, y) => 0);
            DataFiles.WriteTil("CLOF32", 4, 32, 32, (t, x, y) => 0);
            foreach (var icn in new[] { "OBJNTOWN", "FLAG32", "MINIHERO", "LOCATORS", "HSBTNS", "ADVBWIN" }.Concat(Enumerable.Range(0, 71).Select(i => "PORT" + i.ToString("D4"))))
                DataFiles.WriteIcn(icn, Enumerable.Range(0, 129).Select(i => DataFiles.Blank(32, 32)).ToArray());
            DataFiles.TestMap map = new DataFiles.TestMap(8, 6);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.Castle(2, 3, Color.BLUE, Race.KNGT, true);
            map.Addon(5, 4, IncType.MINIHERO, 0).obj = Maps.Objects.OBJ_HEROES;

            // The scene Game.Start looks up.
            new GameObject("Main Camera").AddComponent<Camera>();
            Transform root = canvas.transform;
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 480);
            Add<Image>("end_turn", root);
            Add<Image>("movement", root);
            Image[] heroSlots = Slots("heroIcons", "hero_", root);
            Image[] castleSlots = Slots("castleIcons", "castle_", root);
            Transform dayInfo = Add<Image>("day_info", root).transform;
            Add<Text>("month_week", dayInfo);
            Add<Text>("day", dayInfo);
            Transform aiTurn = Add<Image>("ai_turn", root).transform;
            Add<Image>("ai_crest", aiTurn);
            Add<Image>("ai_img", aiTurn);
            Add<Image>("resources", root);

            Game.Instance.World.Load(DataFiles.WriteMap("slots", map));
            // Frames until the turn's thread has filled the slots and focused the first hero.
            for (int i = 0; i < 200 && heroSlots[1].name != "1"; i++)
            {
                PendingScreenUpdates.Update(behavior, canvas);
                System.Threading.Thread.Sleep(10);
            }
            PendingScreenUpdates.Update(behavior, canvas);

            KingdomHeroes heroes = Game.WorldInstance.GetKingdom(Color.BLUE).GetHeroes();
            Assert.Same(heroes[0], Game.Instance.GetFocusHeroes());
            IconsPanel panel = (IconsPanel)typeof(Game).GetField("iconsPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Instance);
            panel.ResetIcons(icons_t.ICON_HEROES);
            Assert.False(panel.IsSelected(icons_t.ICON_HEROES));

            heroSlots[1].GetComponent<Button>().onClick.Invoke();
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Same(heroes[1], Game.Instance.GetFocusHeroes());
            Assert.True(panel.IsSelected(icons_t.ICON_HEROES));
            Assert.Equal(heroes[1].GetCenter().Convert(0, 0, TextureTarget.WorldView), Camera.main.transform.position);
            Assert.Equal("locators0009", castleSlots[0].sprite.texture.name);

            // A castle slot focuses its castle before the castle scene loads.
            castleSlots[0].GetComponent<Button>().onClick.Invoke();
            Assert.Same(Game.WorldInstance.GetCastle(new Vector2(2, 3)), Game.Instance.GetFocusCastle());
            Object.Destroy(Camera.main.gameObject);
        }

        [Fact]
        public void MessageShowsHeaderAndTextAndItsButtonClosesIt()
        {
            new Dialog().Message("Header", "Some text");
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Equal(new[] { "Header", "Some text" }, canvas.GetComponentsInChildren<Text>().Select(t => t.text));

            canvas.GetComponentsInChildren<Button>()[0].onClick.Invoke();
            PendingScreenUpdates.Update(behavior, canvas);
            Assert.Empty(canvas.GetComponentsInChildren<Text>());
        }

        [Fact]
        public void YesNoShowsSystemImagesAndEachButtonRunsItsAction()
        {
            string answer = null;
            PendingScreenUpdates.PendingUpdate(new DialogMessagePrefabYesNo("Sure?", d => answer = "yes", d => answer = "no"));
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Equal("Sure?", canvas.GetComponentsInChildren<Text>()[1].text);
            Button[] buttons = canvas.GetComponentsInChildren<Button>();
            Assert.Equal("Yes", Piece("system0005").name);
            Assert.Equal("No", Piece("system0007").name);

            buttons.First(b => b.name == "No").onClick.Invoke();
            Assert.Equal("no", answer);
            buttons.First(b => b.name == "Yes").onClick.Invoke();
            Assert.Equal("yes", answer);
        }

        [Fact]
        public void FrameBoxIsCentredOnTheDisplay()
        {
            // Top left 6, top right 2, middle rows 5 and 1, bottom 4 and 0.
            DataFiles.WriteIcn("BUYBUILD", DataFiles.Blank(153, 81), DataFiles.Blank(153, 10), DataFiles.Blank(153, 99),
                DataFiles.Blank(1, 1), DataFiles.Blank(153, 81), DataFiles.Blank(153, 10), DataFiles.Blank(153, 99));

            // 120 pixels: six middle rows, (640 - 306) / 2 = 167 and (480 - 180 - 60) / 2 = 120.
            FrameBox box = new FrameBox(120, false);
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Equal(new Rect(203, 184, 245, 130), box.GetArea());
            Assert.Equal(new Vector3(167, 120, 0), Piece("buybuild0006").transform.position);
            Assert.Equal(new Vector3(320, 120, 0), Piece("buybuild0002").transform.position);
            Assert.Equal(6, canvas.GetComponentsInChildren<Image>().Count(i => i.sprite.texture.name == "buybuild0005"));
            Assert.Equal(new Vector3(167, 279, 0), Piece("buybuild0004").transform.position);
            Assert.Equal(new Vector3(320, 279, 0), Piece("buybuild0000").transform.position);
        }

        [Fact]
        public void YesNoButtonsSitInTheBottomCornersOfTheArea()
        {
            string answer = null;
            PendingScreenUpdates.PendingUpdate(new ButtonGroups(new Rect(203, 184, 245, 130), DialogType.YESNO, null,
                (d, b) => answer = "yes", (d, b) => answer = "no"));
            PendingScreenUpdates.Update(behavior, canvas);

            // SYSTEM frame i is 50 + i wide and 20 + i high.
            Assert.Equal(new Vector3(203, 314 - 21, 0), Piece("system0001").transform.position);
            Assert.Equal(new Vector3(203 + 245 - 53, 314 - 23, 0), Piece("system0003").transform.position);
            Piece("system0003").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("no", answer);
        }
    }
}
