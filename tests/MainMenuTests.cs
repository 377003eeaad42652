/*
 * Checks that starting the game's base behaviour with no map builds the main menu from ICN data
 * files: a background sprite drawn first and a button sprite drawn above it. The test writes the
 * two ICN files, empties the scene, adds the behaviour to a fresh object and calls Start by hand.
 */
using UnityEngine;
using Xunit;

namespace Heroes2.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void StartWithoutMapShowsBackgroundAndPlayButton()
        {
            DataFiles.WriteIcn("HEROES", DataFiles.Blank(640, 480));
            // The third sprite, at index 2, carries offsets 400 and 120. At 100 pixels to a unit,
            // 400 puts it at x = 4.
            DataFiles.WriteIcn("BTNSHNGL", DataFiles.Blank(10, 10), DataFiles.Blank(12, 8), DataFiles.Blank(138, 32, 400, 120));

            // Only the menu's sprites stay in the scene.
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
                Object.Destroy(go);
            GameObject host = new GameObject("host");
            BaseGameBehavior behavior = host.AddComponent<BaseGameBehavior>();
            behavior.Start();

            SpriteRenderer[] sprites = Object.FindObjectsOfType<SpriteRenderer>();
            Assert.Equal(2, sprites.Length);
            Assert.Equal("heroes0000", sprites[0].sprite.texture.name);
            Assert.Equal(0, sprites[0].sortingOrder);
            Assert.Equal("btnshngl0002", sprites[1].sprite.texture.name);
            Assert.Equal(1, sprites[1].sortingOrder);
            Assert.Equal(138, sprites[1].sprite.texture.width);
            // Placed by the header offsets on the main screen: 100 pixels to a unit.
            Assert.Equal(4f, sprites[1].transform.position.x, 3);
            // The created objects are destroyed so that later scene tests do not find them.
            Object.Destroy(sprites[0].gameObject);
            Object.Destroy(sprites[1].gameObject);
            Object.Destroy(host);
        }
    }
}
