/*
 * Keeps one process-wide holder, created on the first read of ME, and inside it one instance of
 * each administration screen, created on the first read of its property. Later reads return the
 * same object, so a screen and whatever it holds, such as typed text, is reused each time it is
 * asked for rather than rebuilt.
 */
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Holds the app host administration screens of the running program (ME). Each screen is
    /// built on its first request and handed out again afterwards, as SeriesAppHostHelper expects.
    /// </summary>
    public class SeriesAppHostInstance
    {
        private static SeriesAppHostInstance _ME;

        private SeriesRegisterApp _RegisterApp;
        private SeriesCreateModul _CreateModul;
        private SeriesCreateForm _CreateForm;
        private SeriesAppHostWelcome _Welcome;

        public static SeriesAppHostInstance ME
        {
            get
            {
                // The holder sits in a static field, so it lives as long as the program and is
                // shared by every caller.
                if (_ME == null)
                {
                    _ME = new SeriesAppHostInstance();
                }
                return _ME;
            }
        }

        public SeriesRegisterApp RegisterApp
        {
            get
            {
                // The four screen properties use the same check-then-create step as ME.
                if (_RegisterApp == null)
                {
                    _RegisterApp = new SeriesRegisterApp();
                }
                return _RegisterApp;
            }
        }

        public SeriesCreateModul CreateModul
        {
            get
            {
                if (_CreateModul == null)
                {
                    _CreateModul = new SeriesCreateModul();
                }
                return _CreateModul;
            }
        }

        public SeriesCreateForm CreateForm
        {
            get
            {
                if (_CreateForm == null)
                {
                    _CreateForm = new SeriesCreateForm();
                }
                return _CreateForm;
            }
        }

        public SeriesAppHostWelcome Welcome
        {
            get
            {
                if (_Welcome == null)
                {
                    _Welcome = new SeriesAppHostWelcome();
                }
                return _Welcome;
            }
        }
    }
}
