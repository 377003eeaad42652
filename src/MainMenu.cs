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
            // Background first at sort 0, then the play button on layer 1 above it.
            Texture2DWithHeader ton = Agg.GetICN(IcnType.HEROES, 0);
            Vector2 tt = new Vector2(0, 0);
            GameObject back = Sprites.CreateSprite(ton.Texture, tt, 0, TextureTarget.MainScreen);

            Texture2DWithHeader btn = Agg.GetICN(IcnType.BTNSHNGL, 2);
            // The button is placed by its image header offsets relative to the background origin.
            GameObject play = Sprites.CreateSprite(btn.Texture, new Vector2(tt.x + btn.Header.offsetX, tt.y + btn.Header.offsetY), 1, TextureTarget.MainScreen);
        }
    }
}
