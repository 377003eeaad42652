/*
 * Init draws the main-menu screen: frame 0 of the HEROES icon set as a background at the origin
 * with sort 0, then frame 2 of BTNSHNGL on top at sort 1, shifted by that frame's header offsets.
 */
using Heroes2.Engine;
using Heroes2.Tools;
using UnityEngine;

namespace Heroes2
{
    public class MainMenu
    {
        public MainMenu()
        {
        }
        public void Init()
        {
            Texture2DWithHeader background = Agg.GetICN(IcnType.HEROES, 0);
            Vector2 origin = new Vector2(0, 0);
            GameObject back = Sprites.CreateSprite(background.Texture, origin, 0, TextureTarget.MainScreen);

            Texture2DWithHeader btn = Agg.GetICN(IcnType.BTNSHNGL, 2);
            GameObject play = Sprites.CreateSprite(btn.Texture, new Vector2(origin.x + btn.Header.offsetX, origin.y + btn.Header.offsetY), 1, TextureTarget.MainScreen);
        }
    }
}
