/*
 * Yes/no dialog offering a gold or experience reward. It hands an empty message and the callbacks
 * to the base yes/no dialog and uses its own prefab. After the base Update has wired the buttons,
 * it adds the resource and experience icons and writes the two amounts into the labels named
 * goldCount and expCount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public class SelectGoldOrExpDialog : DialogMessagePrefabYesNo
    {
        string _header;
        string _message;
        readonly int _experience;
        readonly int _gold;
        Action<DialogMessagePrefabYesNo> _yes;
        Action<DialogMessagePrefabYesNo> _no;

        public SelectGoldOrExpDialog(int experience, int gold, Action<DialogMessagePrefabYesNo> yes, Action<DialogMessagePrefabYesNo> no) : base(string.Empty, yes, no)
        {
            _experience = experience;
            _gold = gold;
        }

        protected override string PreFabName { get { return "Prefabs/Dialog/SelectGoldOrExpDialog"; } }

        public override void Update(MonoBehaviour behavior, Canvas canvas)
        {
            base.Update(behavior, canvas);

            var images = go.GetComponentsInChildren<Image>();
            Engine.Sprites.SetImage(images, "gold", IcnType.RESOURCE, 6);
            Engine.Sprites.SetImage(images, "expmrl", IcnType.EXPMRL, 4);           

            var labels = go.GetComponentsInChildren<Text>();
            // Indexing the Find results at 0 requires the prefab to contain both labels.
            var goldText = UnityExtensions.Find(labels, "goldCount")[0];
            var expText = UnityExtensions.Find(labels, "expCount")[0];
            
            goldText.text = _gold.ToString();
            expText.text = _experience.ToString();
        }
    }
}
