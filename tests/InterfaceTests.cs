using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
