/*
 * Builds the hero and castle icon strips from a canvas. Each strip takes a named container and
 * four named image slots and registers a single-click handler per slot. On click the strip maps
 * the slot image back to its item. A hero gets the game focus and a queued screen update, while a
 * castle gets the focus and the castle scene is loaded. SetPos places a strip and appends the
 * current color's kingdom heroes or castles, and RedrawItem draws a filled or empty slot. IconsBar
 * only reports visibility.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Heroes2.Tools;
using Heroes2.Engine;
using Heroes2.GUI;


namespace Heroes2
{
    public class IconsBar
    {
        private Canvas _canvas;
        /// <summary>
        /// This field is private and set only here, so IsVisible returns true for every instance.
        /// </summary>
        private bool isVisible = true;

        public IconsBar(Canvas canvas)
        {
            _canvas = canvas;
        }

        public bool IsVisible()
        {
            return isVisible;
        }
    }

    public class HeroesIcons: ListBox<Heroes>
    {
        public HeroesIcons(Canvas canvas)
        {
            // The container is looked up by name across the whole canvas, but the four slot images
            // are searched only inside it.
            var rects = canvas.GetComponentsInChildren<RectTransform>();
            Container = rects.Find("heroIcons");

            var images = Container.GetComponentsInChildren<Image>();

            Images = new List<Image>();
            Images.Add(images.Find("hero_1")[0]);
            Images.Add(images.Find("hero_2")[0]);
            Images.Add(images.Find("hero_3")[0]);
            Images.Add(images.Find("hero_4")[0]);

            // Each handler passes its own slot image, so which item a click means is decided by
            // GetItem at click time, after any later redraws.
            HButton.Create(Images[0].gameObject,
                () =>
                {
                    FocusHero(Images[0]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[1].gameObject,
                () =>
                {
                    FocusHero(Images[1]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[2].gameObject,
                () =>
                {
                    FocusHero(Images[2]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[3].gameObject,
                () =>
                {
                    FocusHero(Images[3]);
                },
                ButtonType.SingleClick
            );
        }

        void FocusHero(Image image)
        {
            // An empty slot yields null, and the click is then ignored.
            var hero = GetItem(image);

            if (hero != null)
            {
                Game.Instance.SetFocus(hero);

                PendingScreenUpdates.PendingUpdate(Game.Instance);
            }
        }

        /// <summary>
        /// AddRange runs without a Clear first, unlike IconsPanel.ResetIcons, which clears and then
        /// adds.
        /// </summary>
        public void SetPos(int x, int y)
        {
            SetTopLeft(new Vector2(x, y));

            var color = Game.Instance.Setting.CurrentColor();
            KingdomHeroes heroes = world.GetKingdom(color).GetHeroes();

            AddRange(heroes);
        }

        protected override void RedrawItem(Heroes item, Image image, int index)
        {
            // The name is reset first so that an emptied slot does not keep an old index name; a
            // filled slot is named by its index.
            image.name = "Untagged";

            if (item != null)
            {
                image.name = index.ToString();

                item.PortraitRedraw(image, PortraitSize.PORT_SMALL);
                // Portrait slots are set to width 30, and the empty locator slot below to width
                // 46.
                image.rectTransform.SetWidth(30);
            }
            else
            {
                Texture2DWithHeader locator = Agg.GetICN(IcnType.LOCATORS, 1);

                image.rectTransform.SetWidth(46);
                Sprites.ApplyImage(image, locator.Texture);
            }
        }
    }

    public class CastleIcons : ListBox<Castle>
    {
        public CastleIcons(Canvas canvas)
        {
            var rects = canvas.GetComponentsInChildren<RectTransform>();
            Container = rects.Find("castleIcons");

            // Unlike the heroes strip, the castle images are searched across the whole canvas, not
            // just the container, so their names must not repeat elsewhere on it.
            var images = canvas.GetComponentsInChildren<Image>();

            Images = new List<Image>();
            Images.Add(images.Find("castle_1")[0]);
            Images.Add(images.Find("castle_2")[0]);
            Images.Add(images.Find("castle_3")[0]);
            Images.Add(images.Find("castle_4")[0]);

            HButton.Create(Images[0].gameObject,
                () =>
                {
                    OpenCastle(Images[0]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[1].gameObject,
                () =>
                {
                    OpenCastle(Images[1]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[2].gameObject,
                () =>
                {
                    OpenCastle(Images[2]);
                },
                ButtonType.SingleClick
            );

            HButton.Create(Images[3].gameObject,
                () =>
                {
                    OpenCastle(Images[3]);
                },
                ButtonType.SingleClick
            );
        }

        void OpenCastle(Image image)
        {
            var castle = GetItem(image);

            if (castle != null)
            {
                Game.Instance.SetFocus(castle);

                // In its default single mode, LoadScene replaces the current scene, so the focus
                // is set before the switch.
                UnityEngine.SceneManagement.SceneManager.LoadScene("CastleDialog");
            }
        }

        /// <summary>
        /// Appends the current color's castles without clearing, as HeroesIcons does its heroes.
        /// </summary>
        public void SetPos(int x, int y)
        {
            SetTopLeft(new Vector2(x, y));

            var color = Game.Instance.Setting.CurrentColor();
            KingdomCastles castles = world.GetKingdom(color).GetCastles();

            AddRange(castles);
        }

        protected override void RedrawItem(Castle castle, Image image, int index)
        {
            // Frame 1 is used for an empty slot and for any race not listed below.
            int castle_icn_index = 1;

            image.name = "Untagged";

            if (castle != null)
            {
                image.name = index.ToString();

                // Each race has a castle frame in 9–14 and a non-castle frame in 15–20; e.g. a
                // BARB with isCastle() true draws frame 10, and with false draws 16.
                switch (castle.GetRace())
                {
                    case Race.KNGT:
                        castle_icn_index = castle.isCastle() ? 9 : 15;
                        break;
                    case Race.BARB:
                        castle_icn_index = castle.isCastle() ? 10 : 16;
                        break;
                    case Race.SORC:
                        castle_icn_index = castle.isCastle() ? 11 : 17;
                        break;
                    case Race.WRLK:
                        castle_icn_index = castle.isCastle() ? 12 : 18;
                        break;
                    case Race.WZRD:
                        castle_icn_index = castle.isCastle() ? 13 : 19;
                        break;
                    case Race.NECR:
                        castle_icn_index = castle.isCastle() ? 14 : 20;
                        break;
                    default:

                        break;
                }
            }

            // Unlike the heroes strip, the slot width is left unchanged for both filled and empty
            // slots.
            Texture2DWithHeader sprite = Agg.GetICN(IcnType.LOCATORS, castle_icn_index);
            Sprites.ApplyImage(image, sprite.Texture);
        }
    }
}
