/*
 * Coordinates the hero and castle icon strips under one panel. It creates both strips from the
 * canvas and forwards selection, show, hide and redraw requests to one or both according to
 * icons_t flags. It also refills them from the current color's kingdom. SetRedraw queues redraws
 * through PendingScreenUpdates, while Redraw draws at once, and both skip all work when the icon
 * bar reports not visible.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Heroes2.Tools;
using Heroes2.Engine;


namespace Heroes2
{
    public class IconsPanel
    {
        private Canvas _canvas;
        private Vector2 _pos;

        private HeroesIcons heroesIcons;
        private CastleIcons castleIcons;

        private IconsBar iconBar;

        public IconsPanel(Canvas canvas)
        {
            _canvas = canvas;
            heroesIcons = new HeroesIcons(canvas);
            castleIcons = new CastleIcons(canvas);

            iconBar = new IconsBar(canvas);
        }

        /// <summary>
        /// Reads Game.WorldInstance on each access rather than caching it.
        /// </summary>
        World world
        {
            get
            {
                return Game.WorldInstance;
            }
        }

        public void ResetIcons(Canvas canvas)
        {

        }

        public void SetPos(int x, int y)
        {

        }

        public void SetRedraw()
        {
            SetRedraw(icons_t.ICON_ANY);
        }

        public void SetRedraw(icons_t type)
        {
            if(iconBar.IsVisible())
            {
                // Only exact values match here, so a combined flag value that is none of these
                // three cases queues nothing.
                switch (type)
                {
                    case icons_t.ICON_HEROES:
                        // The redraw is wrapped in a lambda and runs later through
                        // PendingScreenUpdates, not during this call.
                        PendingScreenUpdates.PendingUpdate((behavior) => {
                            heroesIcons.Redraw();
                        });

                        break;
                    case icons_t.ICON_CASTLES:
                        PendingScreenUpdates.PendingUpdate((behavior) =>
                        {
                            castleIcons.Redraw();
                        });

                        break;
                    case icons_t.ICON_ANY:
                        PendingScreenUpdates.PendingUpdate((behavior) =>
                        {
                            heroesIcons.Redraw();
                            castleIcons.Redraw();
                        });

                        break;
                }
            }
        }

        public void Redraw()
        {
            if (iconBar.IsVisible())
            {
                heroesIcons.Redraw();
                castleIcons.Redraw();
            }
        }

        public void Select(Heroes heroes)
        {
            heroesIcons.Select(heroes);
        }

        public void Select(Castle castle)
        {
            castleIcons.Select(castle);
        }

        /// <summary>
        /// The heroes bit is tested first, so when both bits are set only the heroes strip's
        /// selection is reported.
        /// </summary>
        public bool IsSelected(icons_t type)
        {
            if ((type & icons_t.ICON_HEROES) > 0)
                return heroesIcons.isSelected();

            if ((type & icons_t.ICON_CASTLES) > 0)
                return castleIcons.isSelected();

            return false;
        }


        /// <summary>
        /// Rebuilds the chosen strips from the current color's kingdom by clearing them, adding its
        /// heroes or castles and calling Reset. AI-controlled kingdoms leave the strips unchanged.
        /// </summary>
        public void ResetIcons(icons_t type = icons_t.ICON_ANY)
        {
            Kingdom kingdom = world.GetKingdom(Game.Instance.Setting.CurrentColor());

            if (!kingdom.isControlAI())
            {
                if ((type & icons_t.ICON_HEROES) > 0)
                {
                    heroesIcons.Clear();
                    heroesIcons.AddRange(kingdom.GetHeroes());
                    heroesIcons.Reset();
                }

                if ((type & icons_t.ICON_CASTLES) > 0)
                {
                    castleIcons.Clear();
                    castleIcons.AddRange(kingdom.GetCastles());
                    castleIcons.Reset();
                }
            }
        }

        public void HideIcons(icons_t type = icons_t.ICON_ANY)
        {
            if ((type & icons_t.ICON_HEROES) > 0)
            {
                this.heroesIcons.SetShow(false);
            }

            if ((type & icons_t.ICON_CASTLES) > 0)
            {
                this.castleIcons.SetShow(false);
            }
        }

        public void ShowIcons(icons_t type = icons_t.ICON_ANY)
        {
            // HasFlag needs every bit of its argument to be set, while HideIcons tests for any
            // shared bit; the two agree when each flag is a single bit.
            if (type.HasFlag(icons_t.ICON_HEROES))
            {
                this.heroesIcons.SetShow(true);
            }
            
            if(type.HasFlag(icons_t.ICON_CASTLES))
            {
                this.castleIcons.SetShow(true);
            }
        }

        /// <summary>
        /// Unlike Redraw, this ignores the icon bar's visibility and draws the requested strips at
        /// once.
        /// </summary>
        public void RedrawIcons(icons_t type = icons_t.ICON_ANY)
        {
            if (type.HasFlag(icons_t.ICON_HEROES))
            {
                this.heroesIcons.Redraw();
            }

            if (type.HasFlag(icons_t.ICON_CASTLES))
            {
                this.castleIcons.Redraw();
            }
        }
    }
}
