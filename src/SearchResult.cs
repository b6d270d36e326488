/*
 * Holds a file path, a list of lines and an optional exception together. The constructor starts
 * Lines as an empty list, so callers can add to it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorveVia
{
    public class SearchResult
    {
        private String m_filePath = null;
        private List<String> m_Lines = null;
        /// <summary>
        /// Stays null unless a caller assigns an exception, so a null Error means no failure was
        /// recorded.
        /// </summary>
        private Exception m_error = null;

        public List<String> Lines
        {
            get
            {
                return m_Lines;
            }
            // The setter accepts null, so Lines is only sure to be non-null until it is
            // reassigned.
            set
            {
                m_Lines = value;
            }
        }

        public String FilePath
        {
            get
            {
                return m_filePath;
            }

            set
            {
                m_filePath = value;
            }
        }

        public Exception Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }
        public SearchResult()
        {
            m_Lines = new List<string>();
        }
    }
}
