/*
 * Drives the status panel, which shows either the AI-turn crest or the day info, plus kingdom and
 * then army or resource details for human players. Build must run first to find the named parts on
 * the canvas, and Reset sets the state to DAY. NextState cycles the shown page. Redraw hides every
 * part before showing the ones the current state needs, and SetRedraw queues that redraw for
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

using Heroes2.Tools;
using Heroes2.Engine;

namespace Heroes2
{
    public partial class StatusWindow
    {
        Status state;
        Status oldState;
        /// <summary>
        /// The type and amount that DrawResourceInfo shows when the state is STATUS_RESOURCE.
        /// </summary>
        ResourceType lastResource;
        int countLastResource;
        int turn_progress;

        Image month_week;
        Image day;

        Image day_info;

        GameObject ai_turn;
        Image ai_crest;
        Image ai_img;

        Image resources;

        public StatusWindow()
        {

        }

        public void Build(MonoBehaviour behavior, Canvas canvas)
        {
            var images = canvas.GetComponentsInChildren<Image>();

            if (images != null)
            {
                // These lookups must run before Redraw or any Draw method, which use the fields
                // without checks.
                day_info = images.Find("day_info")[0];
                var rects = canvas.GetComponentsInChildren<RectTransform>();
                ai_turn = rects.Find("ai_turn");
                ai_crest = images.Find("ai_crest")[0];
                ai_img = images.Find("ai_img")[0];
                resources = images.Find("resources")[0];
            }
        }

        public void SetRedraw()
        {
            PendingScreenUpdates.PendingUpdate((behavior) => { Redraw(); });
        }

        public void Reset()
        {
            state = Status.STATUS_DAY;
            oldState = Status.STATUS_UNKNOWN;
            lastResource = ResourceType.UNKNOWN;
            countLastResource = 0;
        }


        public void Redraw()
        {
            // Every part is hidden first so that a page from the previous state never stays
            // visible.
            ai_turn.SetActive(false);
            day_info.gameObject.SetActive(false);
            resources.gameObject.SetActive(false);

            if (state == Status.STATUS_AITURN)
            {
                DrawAITurns();
            }
            else if (state != Status.STATUS_UNKNOWN)
            {
                DrawDayInfo();

                // Colors are bit flags: the current color counts as human when it shares a bit
                // with HumanColors, and only then are kingdom and army or resource details drawn.
                if((Game.Instance.Setting.CurrentColor() & Game.Instance.HumanColors()) != 0)
                {
                    DrawKingdomInfo();

                    if (state != Status.STATUS_RESOURCE)
                    {
                        DrawArmyInfo();
                    }
                    else
                    {
                        DrawResourceInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Cycles DAY to FUNDS to ARMY and back to DAY; RESOURCE goes back to ARMY, and any other
        /// state stays as it is.
        /// </summary>
        public void NextState()
        {
            if (state == Status.STATUS_DAY)
                state = Status.STATUS_FUNDS;
            else if (state == Status.STATUS_FUNDS)
                state = Status.STATUS_ARMY;
            else if (state == Status.STATUS_ARMY)
                state = Status.STATUS_DAY;
            else if (state == Status.STATUS_RESOURCE)
                state = Status.STATUS_ARMY;

            // ARMY is skipped when the focused castle has no valid army, because the recursive
            // call moves on to DAY; e.g. FUNDS goes to ARMY and then DAY. With no focused castle,
            // ARMY is kept.
            if (state == Status.STATUS_ARMY)
            {
                Castle castle = Game.Instance.GetFocusCastle();

                if (castle != null && !castle.GetArmy().isValid())
                {
                    NextState();
                }
            }
        }

        public Status GetState() { return state; }

        public void SetState(Status stat)
        {
            state = stat;
        }

        public void DrawKingdomInfo(int oh = 0)
        {
            
        }

        public void DrawDayInfo(int oh = 0)
        {
            day_info.gameObject.SetActive(true);
            ai_turn.SetActive(false);

            // Expects at least two Text children: month and week go in the first, the day in the
            // second.
            var texts = day_info.GetComponentsInChildren<Text>();
            World world = Game.WorldInstance;

            texts[0].text = string.Format("Month: {0} Week: {1}", world.GetMonth(), world.GetWeek());
            texts[1].text = string.Format("Day: {0}", world.GetDay());
        }

        /// <summary>
        /// Shows the last resource's sprite (RESOURCE frames follow the type's bit, wood 0 to gold
        /// 6) and its count in the panel's first Text.
        /// </summary>
        public void DrawResourceInfo(int oh = 0)
        {
            resources.gameObject.SetActive(true);

            int index = 0;
            // Counts right shifts until one bit is left, which gives the highest set bit's
            // position; e.g. a value of 4 shifts to 2 and then 1, so frame 2 is used.
            for (int bits = (int)lastResource; bits > 1; bits >>= 1)
                index++;

            Texture2DWithHeader sprite = Agg.GetICN(IcnType.RESOURCE, index);
            Sprites.ApplyImage(resources, sprite.Texture);
            resources.GetComponentsInChildren<Text>()[0].text = countLastResource.ToString();
        }

        public void DrawArmyInfo(int oh = 0)
        {
            
        }

        public void DrawAITurns()
        {
            ai_turn.SetActive(true);
            int crest_id = 0;

            // Reads the color from Game.conf, not from Game.Instance.Setting as the other methods
            // do.
            Color color = Game.conf.CurrentColor();
            switch(color)
            {
                case Color.BLUE:
                    crest_id = 0; break;
                case Color.GREEN:
                    crest_id = 1; break;
                case Color.RED:
                    crest_id = 2; break;
                case Color.YELLOW:
                    crest_id = 3; break;
                case Color.ORANGE:
                    crest_id = 4; break;
                case Color.PURPLE:
                    crest_id = 5; break;
                // Any other color returns early and leaves ai_turn shown with whatever crest it
                // had before.
                default:
                    return;
            }

            Texture2DWithHeader sprite = Agg.GetICN(IcnType.BRCREST, crest_id);
            Sprites.ApplyImage(ai_crest, sprite.Texture);
        }
    }
}
