/*
 * Sizes and draws a dialog frame from BUYBUILD icon pieces. The constructor turns a requested
 * content height into a count of 10-pixel middle rows, centers the box on the display, records the
 * inner text area and queues itself for a screen update. Update then lays out the top pieces, one
 * left and right pair per row, and the bottom pieces as canvas images, all starting from the
 * stored position.
 */
using UnityEngine;

namespace Heroes2
{
    public class FrameBox : IScreenUpdater
    {
        const int BUTTON_HEIGHT = 40;

        const int BOX_WIDTH = 306;
        const int BOX_TOP = 99;
        const int BOX_MIDDLE = 45;
        const int BOX_BOTTOM = 81;

        const int BOXE_TOP = 88;
        const int BOXE_MIDDLE = 45;
        const int BOXE_BOTTOM = 81;

        const int BOXAREA_TOP = 35;
        const int BOXAREA_MIDDLE = 10;
        const int BOXAREA_BOTTOM = 35;

        Rect area = new Rect();

        float _posx;
        float _posy;
        float _count = 1;
        
        public FrameBox(int height, bool buttons)
        {
            if(buttons) { height += BUTTON_HEIGHT; }

            var b_error = false;
            // Heights up to 70 get no middle rows; above that, rows = 1 + (height - 70) / 10 with
            // integer division. Example: a height of 80 plus 40 for buttons is 120, giving 1 + 50
            // / 10 = 6 rows, so pixels2 = 60 and the area height is 130.
            var rows = height <= 70 ? 0 : 1 + (height - BOXAREA_TOP - BOXAREA_BOTTOM) / BOXAREA_MIDDLE;
            var pixels2 = rows * BOXAREA_MIDDLE;
            // b_error is false, so the normal frame metrics apply and high is 99 + 81 = 180.
            var high = b_error ? BOXE_TOP + BOXE_BOTTOM : BOX_TOP + BOX_BOTTOM;

            area.width = Dialog.BOXAREA_WIDTH;
            area.height = BOXAREA_TOP + BOXAREA_BOTTOM + pixels2;

            // For a display 640 wide and 480 high with 6 rows, posx = (640 - 306) / 2 = 167 and
            // posy = (480 - 180 - 60) / 2 = 120.
            var posx = (GameDef.display.width - BOX_WIDTH) / 2;
            var posy = (GameDef.display.height - high - pixels2) / 2;

            // The text area starts 36 pixels right of the frame's left edge and 64 (99 - 35) below
            // its top.
            area.x = posx + 36;
            area.y = posy + (b_error ? BOXE_TOP - BOXAREA_TOP : BOX_TOP - BOXAREA_TOP);

            this._posx = posx;
            this._posy = posy;

            _count = rows;

            PendingScreenUpdates.PendingUpdate(this);
        }

        public Rect GetArea()
        {
            return area;

        }

        public void Start(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Remove(MonoBehaviour behavior, Canvas canvas)
        {
        }

        public void Update(MonoBehaviour behavior, Canvas canvas)
        {
            float x = _posx;
            float y = _posy;

            IcnType icn = IcnType.BUYBUILD;

            var texture = Agg.GetICN(icn, 6);

            // The top-left piece (icon 6) sits at the frame origin, and the top piece (icon 2)
            // follows at its right edge.
            Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                    SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);

            x = _posx + texture.Header.width;

            var topLeft = texture;
            texture = Agg.GetICN(icn, 2);

            Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                    SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);

            // Rows start below the top-left piece's height.
            y += topLeft.Header.height;

            // Each row draws icon 5 at the left edge and icon 1 right after it, then moves down 10
            // pixels.
            for (int i = 0; i < _count; i++)
            {
                x = _posx;
                texture = Agg.GetICN(icn, 5);

                Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                        SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);

                x += texture.Texture.width;

                texture = Agg.GetICN(icn, 1);

                Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                        SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);

                y += BOXAREA_MIDDLE;
            }

            // The bottom-right piece (icon 0) takes the column where the right piece starts: after
            // the last row's left piece, or after the top-left piece when there are no rows.
            texture = Agg.GetICN(icn, 0);

            Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                    SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);

            // The bottom-left piece (icon 4) shares the bottom piece's y, back at the left edge.
            x = _posx;

            texture = Agg.GetICN(icn, 4);

            Engine.Sprites.CreateSprite(texture.Texture, new Vector2(x, y), Engine.Sprites.DIALOG_LEVEL, Engine.TextureTarget.UI, isCanvas: true).
                    SetOnUI(canvas, texture.Header.width, texture.Header.height, x, y);
        }


    }
}
