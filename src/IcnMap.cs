using UnityEngine;

namespace Heroes2
{
    /// <summary>
    /// Pairs an IcnType value with a string.
    /// </summary>
    public class IcnMap
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public IcnType type;
        /// <summary>
        /// Gets or sets the string.
        /// </summary>
        /// <value>The string.</value>
        public string @string;
    }
}
