/*
 * Creates and positions sprites from decoded icon textures. VectorExtensions maps a pixel-style
 * position to a Unity position for the main screen, UI or world view, optionally shifted by an
 * icon header's offsets. Sprites builds either a SpriteRenderer object or a canvas Image, places
 * it with that mapping, and swaps images inside prefab UI by element name. Every CreateSprite
 * overload funnels into CreateSpriteNoTransform and then sets the transform position.
 */
using System;
using UnityEngine;
using Heroes2.Tools;
using UnityEngine.UI;



namespace Heroes2.Engine
{
    public static class VectorExtensions
    {
        /// <summary>
        /// MainScreen divides x by 100 and turns y into a negative offset that includes the texture
        /// height; UI keeps pixels and only flips y; WorldView scales by 0.3175366 and flips y, and
        /// any other target scales by 100 and flips y.
        /// </summary>
        public static Vector3 Convert(this Vector2 position, int width, int height, TextureTarget scale)
        {
            var pixelToUnits = 100f;

            if (scale == TextureTarget.WorldView) { pixelToUnits = 0.3175366f; }

            if (scale == TextureTarget.MainScreen)
            {
                return new Vector3(ConvertXToUnity(position.x, pixelToUnits), ConvertYToUnity(position.y, height, pixelToUnits), 0);
            }
            else if (scale == TextureTarget.UI)
            {
                return new Vector3(position.x, position.y * -1, 0);
            }
            else
            {
                return new Vector3(position.x * pixelToUnits, position.y * pixelToUnits * -1, 0);
            }
        }

        /// <summary>
        /// Header offsets are converted to tile units by dividing by 31.753658, and y_ measures how
        /// far the image's bottom sits from a 32-pixel cell, so a 32-high image with offsetY 0
        /// gives y_ = 0. The UI branch adds both offsets without flipping, and the world branch
        /// subtracts y_ before flipping, so a positive y_ raises the sprite.
        /// </summary>
        public static Vector3 Convert(this Vector2 position, IcnHeader header, TextureTarget scale)
        {
            var pixelToUnits = 100f;

            var x = header.offsetX;
            var y = header.offsetY;

            var x_ = x / 31.753658f;
            var y_ = (float)(32.0 - (header.height + y)) / 31.753658f;

            if (scale == TextureTarget.WorldView) { pixelToUnits = 0.3175366f; }

            if (scale == TextureTarget.MainScreen)
            {
                return new Vector3(ConvertXToUnity(position.x + x_, pixelToUnits), ConvertYToUnity(position.y + y_, header.height, pixelToUnits), 0);
            }
            else if (scale == TextureTarget.UI)
            {
                return new Vector3(position.x + x_, position.y + y_, 0);
            }
            else
            {
                return new Vector3((position.x + x_) * pixelToUnits, (position.y - y_) * pixelToUnits * -1, 0);
            }
        }

        public static float ConvertXToUnity(float x, float scale = 100f)
        {
            return x / scale;
        }

        /// <summary>
        /// Returns -(h + y) / scale; with the default scale, y = 60 and h = 40 give -(0.4 + 0.6) =
        /// -1.0.
        /// </summary>
        public static float ConvertYToUnity(float y, float h, float scale = 100f)
        {
            return ((h / scale) + y / scale) * -1;
        }
    }

    public class Sprites
    {
        /// <summary>
        /// Sorting orders for SpriteRenderer objects: higher values draw above lower ones, so
        /// dialogs (100) sit above fog (30), heroes (20) and castles (10).
        /// </summary>
        public static int CASTLE_LEVEL = 10;
        public static int HERO_LEVEL = 20;
        public static int FOG_LEVEL = 30;
        public static int DIALOG_LEVEL = 100;

        public static int LEVEL1 = 5;

        /// <summary>
        /// Overloads without a GameObject create a new one; the defaults are the MainScreen target
        /// with no canvas.
        /// </summary>
        public static GameObject CreateSprite(Texture2D texture, Vector2 position, int order, TextureTarget scale = TextureTarget.MainScreen)
        {
            return CreateSprite(new GameObject(), texture, position, order, scale, false);
        }

        public static GameObject CreateSprite(Texture2D texture, Vector2 position, int order, TextureTarget scale, bool isCanvas)
        {
            return CreateSprite(new GameObject(), texture, position, order, scale, isCanvas);
        }

        /// <summary>
        /// The component is added first and the position is then computed from the texture's pixel
        /// size for the chosen target.
        /// </summary>
        public static GameObject CreateSprite(GameObject go, Texture2D texture, Vector2 position, int order, TextureTarget scale, bool isCanvas)
        {
            var g = CreateSpriteNoTransform(go, texture, position, order, scale, isCanvas);

            g.transform.position = position.Convert(texture.width, texture.height, scale);

            return g;
        }

        public static GameObject CreateSprite(Texture2DWithHeader texture, Vector2 position, int order, TextureTarget scale = TextureTarget.MainScreen)
        {
            return CreateSprite(new GameObject(), texture, position, order, scale, false);
        }

        public static GameObject CreateSprite(Texture2DWithHeader texture, Vector2 position, int order, TextureTarget scale, bool isCanvas)
        {
            return CreateSprite(new GameObject(), texture, position, order, scale, isCanvas);
        }

        /// <summary>
        /// Same as the plain-texture version, but the position also applies the icon header's
        /// offsets.
        /// </summary>
        public static GameObject CreateSprite(GameObject go, Texture2DWithHeader texture, Vector2 position, int order, TextureTarget scale, bool isCanvas)
        {
            var g = CreateSpriteNoTransform(go, texture.Texture, position, order, scale, isCanvas);

            g.transform.position = position.Convert(texture.Header, scale);

            return g;
        }

        /// <summary>
        /// Each image that UnityExtensions.Find matches by name gets a fresh sprite, and the icon
        /// is fetched from Agg once per match.
        /// </summary>
        public static void SetImage(UnityEngine.UI.Image[] images, string name, IcnType type, int index)
        {
            foreach (var item in UnityExtensions.Find(images, name))
            {
                var texture = Agg.GetICN(type, index);
                ApplyImage(item, texture.Texture);
            }
        }

        /// <summary>
        /// The sprite covers the whole texture, with its pivot at the bottom-left corner.
        /// </summary>
        public static void ApplyImage(Image image, Texture2D texture)
        {
            image.sprite = UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        }

        public static UnityEngine.Sprite ApplyImage(Texture2D texture)
        {
            return UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        }

        /// <summary>
        /// Reuses an object that already carries a SpriteRenderer: it is moved using the header
        /// offsets, with the world view as the default target, and given a new sprite.
        /// </summary>
        public static void ApplyImage(GameObject go, Texture2DWithHeader texture, Vector2 position, TextureTarget scale = TextureTarget.WorldView)
        {
            var sprite = go.GetComponent<SpriteRenderer>();

            go.transform.position = position.Convert(texture.Header, scale);
            sprite.sprite = ApplyImage(texture.Texture);
        }

        /// <summary>
        /// With isCanvas, the object gets a CanvasRenderer and an Image sized to the texture in
        /// pixels, and order is not used; otherwise it gets a SpriteRenderer with the given sorting
        /// order. Either way the object is renamed after the texture.
        /// </summary>
        private static GameObject CreateSpriteNoTransform(GameObject go, Texture2D texture, Vector2 position, int order, TextureTarget scale, bool isCanvas)
        {
            if (isCanvas)
            {
                go.AddComponent<CanvasRenderer>();
                var image = go.AddComponent<Image>();
                var rect = go.GetComponent<RectTransform>();

                rect.transform.position.Set(0, 0, 0);
                rect.rect.position.Set(position.x, position.y);
                rect.SetSize(new Vector2(texture.width, texture.height));

                ApplyImage(image, texture);
            }
            else
            {
                var sr = go.AddComponent<SpriteRenderer>();

                sr.sortingOrder = order;
                sr.sprite = UnityEngine.Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            }

            go.name = texture.name;

            return go;
        }
    }

}
