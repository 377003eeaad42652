using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2.Tests
{
    /// <summary>
    /// The pieces of the engine's scene that the tests need, named as the game looks them up.
    /// </summary>
    public static class Scene
    {
        public static T Add<T>(string name, Transform parent) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent);
            if (typeof(T) == typeof(Button))
                go.AddComponent<Image>();
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Drops the screen work that earlier tests left queued for frames they did not run.
        /// </summary>
        public static void ClearScreenWork()
        {
            foreach (FieldInfo f in typeof(PendingScreenUpdates).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (f.FieldType.Name.StartsWith("Queue"))
                    f.FieldType.GetMethod("Clear").Invoke(f.GetValue(null), null);
        }

        /// <summary>
        /// The adventure screen Game.Start looks up on the canvas, with a main camera; returns the
        /// hero slots and the castle slots.
        /// </summary>
        public static Image[][] AdventureScreen(Canvas canvas)
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            Transform root = canvas.transform;
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 480);
            foreach (string name in new[] { "end_turn", "movement", "resources" })
                Add<Image>(name, root);
            Image[][] slots = new[] { "hero", "castle" }.Select(kind =>
            {
                Transform holder = Add<Image>(kind + "Icons", root).transform;
                return Enumerable.Range(1, 4).Select(i => Add<Image>(kind + "_" + i, holder)).ToArray();
            }).ToArray();
            Transform dayInfo = Add<Image>("day_info", root).transform;
            Add<Text>("month_week", dayInfo);
            Add<Text>("day", dayInfo);
            Transform aiTurn = Add<Image>("ai_turn", root).transform;
            Add<Image>("ai_crest", aiTurn);
            Add<Image>("ai_img", aiTurn);
            return slots;
        }

        /// <summary>
        /// The blank art that drawing a test map reads, and the dialog buttons.
        /// </summary>
        public static void WriteAdventureArt()
        {
            DataFiles.WriteTil("GROUND32", 64, 32, 32, (t, x, y) => 0);
            DataFiles.WriteTil("CLOF32", 34, 32, 32, (t, x, y) => 0);
            foreach (string icn in new[] { "OBJNTOWN", "OBJNMINE", "FLAG32", "MINIHERO", "LOCATORS", "HSBTNS", "ADVBWIN", "BRCREST" }.Concat(Enumerable.Range(0, 71).Select(i => "PORT" + i.ToString("D4"))))
                DataFiles.WriteIcn(icn, Enumerable.Range(0, 129).Select(i => DataFiles.Blank(32, 32)).ToArray());
            DataFiles.WriteIcn("SYSTEM", Enumerable.Range(0, 8).Select(i => DataFiles.Blank(50 + i, 20 + i)).ToArray());
        }

        /// <summary>
        /// The yes/no dialog prefab, as the host registers it.
        /// </summary>
        public static void RegisterYesNo(Transform prefabs)
        {
            Transform yesNo = Add<Image>("message_yesorno", prefabs).transform;
            Add<Button>("Yes", yesNo);
            Add<Button>("No", yesNo);
            Add<Text>("header", yesNo);
            Add<Text>("message", yesNo);
            Resources.Register("Prefabs/Dialog/message_yesorno", yesNo.gameObject);
        }
    }
}
