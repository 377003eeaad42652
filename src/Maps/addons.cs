/*
 * Extends a list of tile addons with a linear first-match search and removal by unique number.
 */
using System;
using System.Collections.Generic;

namespace Heroes2.Maps {
    public class Addons : List<TilesAddon> {
        
        public TilesAddon find_if(Func<TilesAddon, bool> predicate) {
            foreach (var item in this) {
                if (predicate(item)) {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first addon whose uniq matches, so duplicates stay, and an unknown
        /// number changes nothing.
        /// </summary>
        public void Remove(int uniq) {
            TilesAddon target = this.find_if(addon => addon.uniq == uniq);
            if (target != null) {
                Remove(target);
            }
        }
    }
}
