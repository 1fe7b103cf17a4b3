/*
 * Plain record pairing an AudioSource with a playing flag, callback, id and sound type.
 */
using System;
using UnityEngine;
namespace Tower
{

    public class AudioData : IClassCache
    {
        public bool m_playing;
        public AudioSource m_source;
        public Action callback = null;
        public int id = 1;
        public SndTypeMusic m_sndType = SndTypeMusic.SndTypeMusic;
    }
}
