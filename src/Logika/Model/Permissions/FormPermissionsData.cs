/*
 * Holds the names of disabled controls for one form, with helpers to look up and append names and
 * a value-based Equals.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Permissions
{
    class FormPermissionsData
    {
        internal List<string> DisabledControls { get; set; } = new List<string>();

        internal bool Contains(string name)
        {
            return DisabledControls.Contains(name);
        }

        internal void Add(string name)
        {
            // Appends without checking for duplicates.
            DisabledControls.Add(name);
        }

        /// <summary>
        /// Compares the lists as collections of names: the counts must match and every name here
        /// must be in the other list, with order ignored. With duplicates, ["a","a","b"] equals
        /// ["a","b","b"].
        /// </summary>
        public override bool Equals(object obj)
        {
            var arr = obj as FormPermissionsData;
            if (arr != null)
            {
                if (arr.DisabledControls.Count != DisabledControls.Count)
                {
                    return false;
                }
                else
                {
                    foreach (var s in DisabledControls)
                    {
                        if (!arr.DisabledControls.Contains(s))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
