using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// Pairs an IncType value with a string.
    /// </summary>
    public class IncMap
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public IncType type;
        /// <summary>
        /// Gets or sets the string.
        /// </summary>
        /// <value>The string.</value>
        public string @string;
    }
}
