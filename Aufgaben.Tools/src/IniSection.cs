/*
 * Holds one INI section's key/value pairs in a dictionary. AddValue splits a raw line at its first
 * '=' and stores key and value untrimmed and case-sensitive, so "Key = x" stores key "Key " with
 * value " x". Only the first occurrence of a key is kept, and ReadValue returns an empty string
 * for an absent key.
 */
using System;
using System.Collections.Generic;

namespace Aufgaben.Tools
{
    public class IniSection
    {
        #region Private Fields

        private Dictionary<string, string> items;

        #endregion Private Fields

        #region Public Properties

        public Dictionary<string, string> Items
        {
            get
            {
                return items;
            }
        }

        public string SectionName
        {
            get;
            set;
        }

        #endregion Public Properties

        #region Public Constructors

        public IniSection(string sectionName)
        {
            SectionName = sectionName;
            items = new Dictionary<string, string>();
        }

        #endregion Public Constructors

        #region Public Methods

        public void AddValue(string row)
        {
            // A row without '=' gives -1, and Substring then throws outside the try; IniFile only
            // passes rows that contain '='.
            int equalSignIndex = row.IndexOf("=");
            string keyName = row.Substring(0, equalSignIndex);
            string keyValue = row.Substring(equalSignIndex + 1);
            try
            {
                // A repeated key is ignored, so the first value in the file wins.
                if (!items.ContainsKey(keyName))
                    items.Add(keyName, keyValue);
            }
            catch (Exception)
            { }
        }

        public bool KeyExists(string keyName)
        {
            return items.ContainsKey(keyName);
        }

        public string ReadValue(string keyName)
        {
            if (items.ContainsKey(keyName))
                return items[keyName];
            return "";
        }

        #endregion Public Methods
    }
}
