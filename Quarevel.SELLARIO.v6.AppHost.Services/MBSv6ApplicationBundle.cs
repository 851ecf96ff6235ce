/*
 * Holds one application's description together with its edition, version, release and
 * configuration, plus lists of its modules, forms, columns and app packages, as a plain container
 * with no logic of its own. Each property reads and writes its backing field directly, and the
 * Serializable attribute lets the whole object graph be serialized.
 */
using System;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    [Serializable]
    public class MBSv6ApplicationBundle
    {
        /// <summary>
        /// The five single references start null until they are set.
        /// </summary>
        private MBSv6Application _Application;
        public MBSv6Application Application
        {
            get { return _Application; }
            set { _Application = value; }
        }
        
        private MBSv6Edition _Edition;
        public MBSv6Edition Edition
        {
            get { return _Edition; }
            set { _Edition = value; }
        }

        private MBSv6Version _Version;
        public MBSv6Version Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private MBSv6Release _Release;
        public MBSv6Release Release
        {
            get { return _Release; }
            set { _Release = value; }
        }

        private MBSv6AppConfig _Configuration;
        public MBSv6AppConfig Configuration
        {
            get { return _Configuration; }
            set { _Configuration = value; }
        }

        /// <summary>
        /// The four lists start empty, so a new bundle can be filled without null checks; their
        /// setters replace the whole list, and assigning null makes the getter return null.
        /// </summary>
        private List<MBSv6Modul> _Moduls = new List<MBSv6Modul>();
        public List<MBSv6Modul> Moduls
        {
            get { return _Moduls; }
            set { _Moduls = value; }
        }

        private List<MBSv6Form> _Forms = new List<MBSv6Form>();
        public List<MBSv6Form> Forms
        {
            get { return _Forms; }
            set { _Forms = value; }
        }

        private List<MBSv6Column> _Columns = new List<MBSv6Column>();
        public List<MBSv6Column> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        private List<MBSv6AppPackage> _AppPackages = new List<MBSv6AppPackage>();
        public List<MBSv6AppPackage> AppPackages
        {
            get { return _AppPackages; }
            set { _AppPackages = value; }
        }



    }
}
