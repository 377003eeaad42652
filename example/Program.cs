using System;
using System.Collections.Generic;
using System.Threading;
using Heroes2;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Heroes2.Example
{
    /// <summary>
    /// Does the engine's part: sets the data folder, builds the scene the game looks up by name,
    /// registers the dialog prefabs and fonts, starts BaseGameBehavior and runs its frames.
    /// Commands on standard input: "frames N", "click NAME" (twice in a row is a double-click),
    /// "print".
    /// </summary>
    public class Program
    {
        // The scene's objects by the names the host gave them: the icon bar renames its slots.
        static Dictionary<string, GameObject> scene = new Dictionary<string, GameObject>();

        public static void Main(string[] args)
        {
            // The game starts without a map when its file is missing, so the host checks for it.
            if (args.Length > 1 && !System.IO.File.Exists(args[1]))
            {
                Console.WriteLine("map file not found: " + args[1]);
                Environment.ExitCode = 1;
                return;
            }

            // An absolute folder, as the engine gives it: the sounds are read through file:// URLs.
            Application.persistentDataPath = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : "example/data");
            new GameObject("Main Camera").AddComponent<Camera>();

            GameObject canvasObject = new GameObject("Canvas");
            Canvas canvas = canvasObject.AddComponent<Canvas>();
            canvasObject.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 480);
            Transform root = canvasObject.transform;
            Add<Image>("end_turn", root);
            Add<Image>("movement", root);
            Transform heroIcons = Add<Image>("heroIcons", root).transform;
            Transform castleIcons = Add<Image>("castleIcons", root).transform;
            for (int i = 1; i <= 4; i++)
            {
                Add<Image>("hero_" + i, heroIcons);
                Add<Image>("castle_" + i, castleIcons);
            }
            Transform dayInfo = Add<Image>("day_info", root).transform;
            Add<Text>("month_week", dayInfo);
            Add<Text>("day", dayInfo);
            Transform aiTurn = Add<Image>("ai_turn", root).transform;
            Add<Image>("ai_crest", aiTurn);
            Add<Image>("ai_img", aiTurn);
            Add<Text>("count", Add<Image>("resources", root).transform);

            // Prefabs are assets, not scene objects: they wait under an inactive holder.
            Transform prefabs = new GameObject("prefabs").transform;
            prefabs.gameObject.SetActive(false);
            Transform message = Add<Image>("message_0", prefabs).transform;
            Add<Button>("button", message);
            Add<Text>("header", message);
            Add<Text>("message", message);
            Resources.Register("Prefabs/Dialog/message_0", message.gameObject);
            Resources.Register("Prefabs/Dialog/message_yesorno", YesNo("message_yesorno", prefabs).gameObject);
            Transform select = YesNo("SelectGoldOrExpDialog", prefabs);
            Add<Image>("gold", select);
            Add<Image>("expmrl", select);
            Add<Text>("goldCount", select);
            Add<Text>("expCount", select);
            Resources.Register("Prefabs/Dialog/SelectGoldOrExpDialog", select.gameObject);
            Resources.Register("bigfonts", new Font("bigfonts"));
            Resources.Register("smallfonts", new Font("smallfonts"));

            BaseGameBehavior behavior = new GameObject("BaseGameBehavior").AddComponent<BaseGameBehavior>();
            behavior.canvas = canvas;
            behavior.map = args.Length > 1 ? args[1] : null;
            behavior.Start();
            Frames(behavior, 10);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                if (words[0] == "frames")
                    Frames(behavior, int.Parse(words[1]));
                else if (words[0] == "click")
                    Click(words[1]);
                else if (words[0] == "print")
                    Print();
            }
        }

        static T Add<T>(string name, Transform parent) where T : Component
        {
            GameObject go = new GameObject(name);
            scene[name] = go;
            T component = go.AddComponent<T>();
            if (component is Button)
                go.AddComponent<Image>();
            go.transform.SetParent(parent);
            return component;
        }

        static Transform YesNo(string name, Transform parent)
        {
            Transform dialog = Add<Image>(name, parent).transform;
            Add<Button>("Yes", dialog);
            Add<Button>("No", dialog);
            Add<Text>("header", dialog);
            Add<Text>("message", dialog);
            return dialog;
        }

        // A frame as the engine runs it, a little apart so the game's turn thread can go on.
        static void Frames(BaseGameBehavior behavior, int count)
        {
            for (int i = 0; i < count; i++)
            {
                behavior.Update();
                Thread.Sleep(20);
            }
        }

        static void Click(string name)
        {
            GameObject go;
            if (scene.TryGetValue(name, out go) && go.activeInHierarchy && go.GetComponent<Button>() != null)
            {
                go.GetComponent<Button>().onClick.Invoke();
                return;
            }
            foreach (Button button in Object.FindObjectsOfType<Button>())
            {
                if (button.name == name)
                {
                    button.onClick.Invoke();
                    return;
                }
            }
            Console.WriteLine("no button " + name);
        }

        static void Print()
        {
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            {
                string line = go.name + " " + go.transform.position;
                SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
                Image image = go.GetComponent<Image>();
                Sprite sprite = sr != null ? sr.sprite : image != null ? image.sprite : null;
                if (sprite != null)
                    line += " sprite " + sprite.texture.name + " " + sprite.texture.width + "x" + sprite.texture.height
                        + (sr != null ? " order " + sr.sortingOrder : "");
                Text text = go.GetComponent<Text>();
                if (text != null)
                    line += " text \"" + text.text + "\"";
                Console.WriteLine(line);
            }
        }
    }
}
