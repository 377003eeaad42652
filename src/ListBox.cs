/*
 * An abstract four-row window onto its list: _startIndex is the first visible item, and Redraw
 * passes each row's item, or default(T) past the end, to the subclass's RedrawItem together with
 * the row's Image. Images are tied to items by using the image name as the list index.
 */
using System;
using System.Collections.Generic;
using Heroes2.GUI;
using UnityEngine;
using UnityEngine.UI;

namespace Heroes2
{
    public abstract class ListBox<T> : ListBasic<T>
    {
        protected int _startIndex;
        protected T _selected = default(T);
        protected bool show = true;

        protected ListBox()
        {
        }

        protected GameObject Container
        {
            get; set;
        }

        protected List<Image> Images
        {
            get; set;
        }

        /// <summary>
        /// An image named with an integer maps back to that list index; an empty or non-numeric
        /// name gives default(T).
        /// </summary>
        protected T GetItem(Image image)
        {
            T result = default(T);
            if (!String.IsNullOrEmpty(image.name))
            {
                int v = 0;
                if (int.TryParse(image.name, out v))
                {
                    result = this[v];
                }
            }

            return result;
        }

        public void SetShow(bool s)
        {
            show = s;
        }

        public override void Redraw()
        {
            int index = 0;

            // With six items and _startIndex 4, rows 0 and 1 show items 4 and 5, and rows 2 and 3
            // get default(T) with indices 6 and 7.
            for (int index_cur = _startIndex; index_cur < (_startIndex + 4); ++index_cur)
            {
                if (index_cur < Count)
                {
                    // Images is indexed by window row, the item by its index in the list.
                    RedrawItem(this[index_cur], Images[index], index_cur);
                }
                else
                {
                    RedrawItem(default(T), Images[index], index_cur);
                }

                ++index;
            }
        }


        /// <summary>
        /// Scrolls back to the top and drops the selection.
        /// </summary>
        public virtual void Reset()
        {
            _startIndex = 0;
            _selected = default(T);
        }

        /// <summary>
        /// Selects the item when the list holds it.
        /// </summary>
        public void Select(T item)
        {
            if (Contains(item))
                _selected = item;
        }

        public virtual bool isSelected()
        {
            return _selected != null;
        }


        public virtual void ActionCurrentUp()
        {
            _startIndex--;
        }

        public virtual void ActionCurrentDn()
        {
            _startIndex++;
        }

        protected abstract void RedrawItem(T item, Image image, int index);
    }
}
