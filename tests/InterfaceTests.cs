/*
 * Drives the adventure screen's hero and castle slots and the message, yes/no, frame box and
 * button dialogs through a real canvas. The constructor builds the canvas with its
 * BaseGameBehavior, registers the dialog prefabs under an inactive holder and writes the art. Each
 * test then queues its screen work and calls PendingScreenUpdates.Update, which builds, changes or
 * removes the Unity objects the assertions look at. Dispose destroys the canvas and the holder so
 * no test sees another's objects.
 */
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
            // The holder stays inactive, so the registered templates never run as live objects.
            prefabs.SetActive(false);
            // Drops screen work queued by earlier tests, so each Update here applies only this
            // test's own.
            Scene.ClearScreenWork();

            // The message prefab is an image holding a button and two texts, header before
            // message, which sets the order the Message test reads them in.
            Transform message = Scene.Add<Image>("message_0", prefabs.transform).transform;
            Scene.Add<Button>("button", message);
            Scene.Add<Text>("header", message);
            Scene.Add<Text>("message", message);
            Resources.Register("Prefabs/Dialog/message_0", message.gameObject);

            Scene.RegisterYesNo(prefabs.transform);
            Scene.WriteAdventureArt();
        }

        public void Dispose()
        {
            Object.Destroy(canvas.gameObject);
            Object.Destroy(prefabs);
        }

        GameObject Piece(string texture)
        {
            // First throws if no such image is under the canvas, so a missing piece fails the test
            // at that point.
            return canvas.GetComponentsInChildren<Image>().First(i => i.sprite != null && i.sprite.texture.name == texture).gameObject;
        }

        [Fact]
        public void ClickOnASlotFocusesItsHeroOrCastle()
        {
            DataFiles.TestMap map = new DataFiles.TestMap(8, 6);
            map.kingdoms[Color.BLUE] = Race.KNGT;
            map.Castle(2, 3, Color.BLUE, Race.KNGT, true);
            map.Addon(5, 4, IcnType.MINIHERO, 0).obj = Maps.Objects.OBJ_HEROES;

            Image[][] slots = Scene.AdventureScreen(canvas);
            Image[] heroSlots = slots[0];
            Image[] castleSlots = slots[1];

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
            // Reached by reflection because the field is private to Game. ResetIcons clears the
            // selection, so the later True check shows that the click made the selection.
            IconsPanel panel = (IconsPanel)typeof(Game).GetField("iconsPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game.Instance);
            panel.ResetIcons(icons_t.ICON_HEROES);
            Assert.False(panel.IsSelected(icons_t.ICON_HEROES));

            heroSlots[1].GetComponent<Button>().onClick.Invoke();
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Same(heroes[1], Game.Instance.GetFocusHeroes());
            Assert.True(panel.IsSelected(icons_t.ICON_HEROES));
            // The click also centres the camera on the hero's world position.
            Assert.Equal(heroes[1].GetCenter().Convert(0, 0, TextureTarget.WorldView), Camera.main.transform.position);

            // Scrolled down one, the first slot shows the second hero and the second slot none.
            HeroesIcons icons = (HeroesIcons)typeof(IconsPanel).GetField("heroesIcons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            icons.ActionCurrentDn();
            panel.RedrawIcons(icons_t.ICON_HEROES);
            Assert.Equal(new[] { "1", "Untagged" }, new[] { heroSlots[0].name, heroSlots[1].name });
            // Scrolling the heroes leaves the castle slot's picture unchanged.
            Assert.Equal("locators0009", castleSlots[0].sprite.texture.name);

            // A castle slot focuses its castle before the castle scene loads.
            castleSlots[0].GetComponent<Button>().onClick.Invoke();
            Assert.Same(Game.WorldInstance.GetCastle(new Vector2(2, 3)), Game.Instance.GetFocusCastle());
            foreach (SpriteRenderer sprite in Object.FindObjectsOfType<SpriteRenderer>())
                Object.Destroy(sprite.gameObject);
            Object.Destroy(Camera.main.gameObject);
        }

        [Fact]
        public void MessageShowsHeaderAndTextAndItsButtonClosesIt()
        {
            new Dialog().Message("Header", "Some text");
            PendingScreenUpdates.Update(behavior, canvas);

            Assert.Equal(new[] { "Header", "Some text" }, canvas.GetComponentsInChildren<Text>().Select(t => t.text));

            // The dialog's only button closes it, and the following Update removes its texts.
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

            // Text 0 is the header, so the question is the second text.
            Assert.Equal("Sure?", canvas.GetComponentsInChildren<Text>()[1].text);
            Button[] buttons = canvas.GetComponentsInChildren<Button>();
            Assert.Equal("Yes", Piece("system0005").name);
            Assert.Equal("No", Piece("system0007").name);

            // The buttons are held in an array, so both can be clicked in turn, and each runs its
            // own action.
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
            // The top-right piece sits one piece width, 153, right of the top-left: 167 + 153 =
            // 320.
            Assert.Equal(new Vector3(320, 120, 0), Piece("buybuild0002").transform.position);
            // One left middle piece per middle row, six in all.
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
            // No uses frame 3, which is 53×23, and is right-aligned: x = 203 + 245 - 53 = 395 and
            // y = 314 - 23 = 291.
            Assert.Equal(new Vector3(203 + 245 - 53, 314 - 23, 0), Piece("system0003").transform.position);
            Piece("system0003").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("no", answer);
        }
    }
}
