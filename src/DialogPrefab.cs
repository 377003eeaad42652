/*
 * Base for prefab dialogs shown through the screen-update queue: Update loads and instantiates the
 * prefab that the subclass names, parents it to the canvas at the origin and skins the standard
 * frame images with BUYBUILD icons, while Remove destroys that instance. Subclasses call
 * base.Update first, because go is only set there.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public abstract partial class DialogPrefab : IScreenUpdater
    {
        protected GameObject go;

        protected abstract string PreFabName { get; }
        
        public virtual void Start(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {
            UnityEngine.Object.Destroy(go);
        }

        public virtual void Update(MonoBehaviour behavior, Canvas canvas)
        {
            // Each call creates a new instance and overwrites go, so Remove only destroys the most
            // recent one.
            go = UnityEngine.Object.Instantiate(Resources.Load(PreFabName)) as GameObject;

            go.SetOnUI(canvas);
            go.transform.position = new Vector3(0, 0, 0);

            var images = go.GetComponentsInChildren<Image>();
            Engine.Sprites.SetImage(images, "buybuild_0", IcnType.BUYBUILD, 0);
            Engine.Sprites.SetImage(images, "buybuild_1", IcnType.BUYBUILD, 1);
            Engine.Sprites.SetImage(images, "buybuild_2", IcnType.BUYBUILD, 2);
            Engine.Sprites.SetImage(images, "buybuild_4", IcnType.BUYBUILD, 4);
            Engine.Sprites.SetImage(images, "buybuild_5", IcnType.BUYBUILD, 5);
            Engine.Sprites.SetImage(images, "buybuild_6", IcnType.BUYBUILD, 6);
        }
    }
}
