/*
 * Serializable holder for a server name and seven database names. Each is a string that starts
 * empty and is stored or returned by its property without validation.
 */
using System;



namespace Quarevel.SELLARIO.General.Infrastructure
{
    using System.Windows;
    

    /// <summary>
    /// Serializable lets formatters such as BinaryFormatter write the private backing fields
    /// directly, so renaming a field changes the serialized form even if the property names stay
    /// the same.
    /// </summary>
    [Serializable]
    public class SELLARIOApplicationConfiguration
        {
            private String _Server = String.Empty;

            private String _ContentDB = String.Empty;

            private String _SecurityDB = String.Empty;

            private String _StorageDB = String.Empty;

            private String _WorkflowDB = String.Empty;

            private String _OrganizerDB = String.Empty;

            private String _SocialDB = String.Empty;

            private String _AppHostDB = String.Empty;

            public string Server
            {
                get { return _Server; }
                // Null can be assigned here, and the empty-string default holds only until a
                // setter runs; the other seven setters behave the same way.
                set { _Server = value; }
            }

            public string ContentDB
            {
                get { return _ContentDB; }
                set { _ContentDB = value; }
            }

            public string SecurityDB
            {
                get { return _SecurityDB; }
                set { _SecurityDB = value; }
            }

            public string StorageDB
            {
                get { return _StorageDB; }
                set { _StorageDB = value; }
            }

            public string WorkflowDB
            {
                get { return _WorkflowDB; }
                set { _WorkflowDB = value; }
            }

            public string OrganizerDB
            {
                get { return _OrganizerDB; }
                set { _OrganizerDB = value; }
            }

            public string SocialDB
            {
                get { return _SocialDB; }
                set { _SocialDB = value; }
            }

            public string AppHostDB
            {
                get { return _AppHostDB; }
                set { _AppHostDB = value; }
            }

        }
}
