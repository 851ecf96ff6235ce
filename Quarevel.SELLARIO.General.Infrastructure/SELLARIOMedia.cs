using System;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Plays one music file at a time through a shared media player; a new file replaces the one
    /// playing.
    /// </summary>
    public static class SELLARIOMedia
    {
        private static MediaPlayer player;

        public static void PlayMusic(string fullFileName)
        {
            StopMusic();
            player = new MediaPlayer();
            player.Open(new Uri(fullFileName, UriKind.Absolute));
            player.Play();
        }

        /// <summary>
        /// Stops and releases the file, so it can be deleted afterwards.
        /// </summary>
        public static void StopMusic()
        {
            if (player != null)
            {
                player.Stop();
                player.Close();
                player = null;
            }
        }
    }
}
