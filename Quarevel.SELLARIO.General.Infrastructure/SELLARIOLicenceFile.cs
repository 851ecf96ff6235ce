/*
 * Container for eleven string values. Each is exposed through its own get/set property, which
 * stores and returns one private field without checks or notification, and all start as null.
 * Several property names differ from their field names, so the pairings noted below matter when
 * renaming or mapping.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class SELLARIOLicenceFile
    {
        /// <summary>
        /// No field is shared: each of the eleven properties owns exactly one.
        /// </summary>
        private string _yHiher;
        private string _yHeTo;
        private string _cuentsl;
        private string _TePoW;
        private string _PwHdRdE;
        private string _UeToLi;
        private string _CeBcD;
        private string _CgHeB;
        private string _CuErG;
        private string _CtVbA;
        private string _CvDsC;

        /// <summary>
        /// Reads and writes _yHiher.
        /// </summary>
        public string YuFrM
        {
            get
            {
                return _yHiher;
            }

            set
            {
                _yHiher = value;
            }
        }

        public string YHeTo
        {
            get
            {
                return _yHeTo;
            }

            set
            {
                _yHeTo = value;
            }
        }

        /// <summary>
        /// Reads and writes _cuentsl.
        /// </summary>
        public string CuZtChE
        {
            get
            {
                return _cuentsl;
            }

            set
            {
                _cuentsl = value;
            }
        }

        /// <summary>
        /// Backed by _TePoW, whose letter order differs from the property name.
        /// </summary>
        public string TeWoP
        {
            get
            {
                return _TePoW;
            }

            set
            {
                _TePoW = value;
            }
        }

        /// <summary>
        /// Reads and writes _PwHdRdE.
        /// </summary>
        public string PwOpUeR
        {
            get
            {
                return _PwHdRdE;
            }

            set
            {
                _PwHdRdE = value;
            }
        }

        public string UeToLi
        {
            get
            {
                return _UeToLi;
            }

            set
            {
                _UeToLi = value;
            }
        }

        public string CeBcD
        {
            get
            {
                return _CeBcD;
            }

            set
            {
                _CeBcD = value;
            }
        }

        public string CgHeB
        {
            get
            {
                return _CgHeB;
            }

            set
            {
                _CgHeB = value;
            }
        }

        /// <summary>
        /// Backed by _CuErG, which differs from the property name by one letter.
        /// </summary>
        public string CsErG
        {
            get
            {
                return _CuErG;
            }

            set
            {
                _CuErG = value;
            }
        }

        public string CtVbA
        {
            get
            {
                return _CtVbA;
            }

            set
            {
                _CtVbA = value;
            }
        }

        public string CvDsC
        {
            get
            {
                return _CvDsC;
            }

            set
            {
                _CvDsC = value;
            }
        }
    }
}
