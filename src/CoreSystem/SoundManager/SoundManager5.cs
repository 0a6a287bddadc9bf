/*
 * Runs as one persistent audio object owning an AudioSource per channel: BGM, voice, voice
 * background, ambience, option preview, plus named effect and system channels made on first use.
 * Volume settings become decibel values per mixer parameter, and each channel's source volume is
 * recomputed as its fade level times the gain of every parameter it lists. Each play or stop first
 * cancels the channel's running fade coroutine. Calls taking a file name load the clip from an
 * asset bundle in a coroutine, then play it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Video;

namespace CoreSystem.SoundManager
{
    /// <summary>
    /// サウンド:BGM・効果音・システム音・ボイス・環境音(Atoms)・動画の再生を管理する (シーンをまたいで一つ)
    /// 音量は AudioDataSet(Save) からミキサーのパラメーター(dB)にして、各AudioSourceのvolumeに反映する
    /// </summary>
    public class SoundManager5 : MonoBehaviour
    {
        /// <summary>
        /// Only FadeOutFadeIn is ever tested for, so any other value, including an int cast from a
        /// number that names no member, plays at once.
        /// </summary>
        public enum PlayMode
        {
            /// <summary>
            /// すぐに切り替える
            /// </summary>
            Play = 0,

            /// <summary>
            /// フェードアウトしてからフェードインする
            /// </summary>
            FadeOutFadeIn = 2,
        }

        /// <summary>
        /// 再生チャンネル (AudioSourceと再生中のファイル)
        /// </summary>
        public class Channel
        {
            public readonly AudioSource source;

            /// <summary>
            /// 再生中のファイル名
            /// </summary>
            public string file = string.Empty;

            /// <summary>
            /// 次のページまで続けて再生する (ボイス)
            /// </summary>
            public bool next;

            /// <summary>
            /// 音量のミキサーのパラメーター
            /// </summary>
            internal string[] levels;

            /// <summary>
            /// フェードの音量 (0～1)
            /// </summary>
            internal float fade = 1f;

            /// <summary>
            /// The coroutine now fading this channel, or null; kept so a later play or stop can
            /// cancel it.
            /// </summary>
            internal Coroutine fading;

            public Channel(AudioSource source, string[] levels)
            {
                this.source = source;
                this.levels = levels;
            }
        }

        const string SaveName = "GameSystemAudioDataSet";

        static SoundManager5 _instance;

        static AudioDataSet _save;

        [SerializeField]
        AudioMixer _audioMixer;

        /// <summary>
        /// Decibel value per mixer parameter name, filled by SetMixerVolume and read by Apply; a
        /// name missing here scales nothing.
        /// </summary>
        readonly Dictionary<string, float> _mixerVolume = new Dictionary<string, float>();

        /// <summary>
        /// Sound-effect channels keyed by caller-given name; each name gets its own AudioSource on
        /// first use and reuses it after.
        /// </summary>
        readonly Dictionary<string, Channel> _sounds = new Dictionary<string, Channel>();

        readonly Dictionary<string, Channel> _systems = new Dictionary<string, Channel>();

        public Channel bgm;

        public Channel voice;

        Channel _voiceBack;

        Channel _atoms;

        Channel _test;

        public VideoPlayer videoPlayer;

        public static SoundManager5 Instance { get { return _instance; } }

        /// <summary>
        /// 音量の設定 (オプションと同じくPlayerPrefsに保存)
        /// </summary>
        public static AudioDataSet Save
        {
            get
            {
                // Loads once on first read and then returns the same cached object, so edits stay
                // in memory until SaveSetting writes them.
                if (_save == null) _save = BinaryLoad.GetPlayerPrefs(SaveName, new AudioDataSet());
                return _save;
            }
        }

        public static void SaveSetting()
        {
            BinaryLoad.SetPlayerPrefs(SaveName, Save);
        }

        public static void AddSoundManager()
        {
            if (_instance == null)
            {
                new GameObject("SoundManager").AddComponent<SoundManager5>();
            }
        }

        void Awake()
        {
            // A second copy removes itself so the first keeps its channels and any sounds already
            // playing.
            if (_instance != null && _instance != this)
            {
                Destroy(gameObject);
                return;
            }
            _instance = this;
            DontDestroyOnLoad(gameObject);
            // Channels are created before SetOptionValue because each SetMixerVolume call applies
            // volume to every channel, and a null one would throw.
            bgm = NewChannel("BgmVolume");
            voice = NewChannel("VoiceVolume");
            _voiceBack = NewChannel("VoiceBackVolume");
            _atoms = NewChannel("FxVolume");
            _test = NewChannel();
            videoPlayer = gameObject.AddComponent<VideoPlayer>();
            videoPlayer.playOnAwake = false;
            SetOptionValue();
        }

        void OnDestroy()
        {
            if (_instance == this) _instance = null;
        }

        Channel NewChannel(params string[] levels)
        {
            var source = gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            // Prepends MasterVolume so every channel is scaled by the master setting;
            // NewChannel("BgmVolume") lists MasterVolume then BgmVolume.
            var names = new string[levels.Length + 1];
            names[0] = "MasterVolume";
            levels.CopyTo(names, 1);
            return new Channel(source, names);
        }

        Channel GetChannel(Dictionary<string, Channel> channels, string name, string level)
        {
            Channel ch;
            if (!channels.TryGetValue(name ?? string.Empty, out ch))
            {
                ch = NewChannel(level);
                channels[name ?? string.Empty] = ch;
            }
            return ch;
        }

        IEnumerable<Channel> AllChannels()
        {
            yield return bgm;
            yield return voice;
            yield return _voiceBack;
            yield return _atoms;
            yield return _test;
            foreach (var ch in _sounds.Values) yield return ch;
            foreach (var ch in _systems.Values) yield return ch;
        }

        //---- 音量

        /// <summary>
        /// ミキサーの音量 (0～1、負の値はそのままdB)
        /// </summary>
        public void SetMixerVolume(string name, float value)
        {
            // Turns a linear value into decibels as 40·log10(value): 1 gives 0 dB, 0.5 about −12
            // dB, 0.01 gives −80 dB. Zero maps to −80 and a negative value is taken as decibels
            // already; the next line keeps the result at or above −80, so −100 becomes −80.
            float db = value < 0f ? value : (value > 0f ? 40f * Mathf.Log10(value) : -80f);
            db = Mathf.Max(db, -80f);
            _mixerVolume[name] = db;
            if (_audioMixer != null) _audioMixer.SetFloat(name, db);
            foreach (var ch in AllChannels()) Apply(ch);
        }

        /// <summary>
        /// 音量の設定(Save)をミキサーに反映する
        /// </summary>
        public void SetOptionValue()
        {
            SetMixerVolume("MasterVolume", Save.MasterVolume);
            SetMixerVolume("BgmVolume", Save.BgmVolume);
            SetMixerVolume("SystemVolume", Save.SystemVolume);
            SetMixerVolume("FxVolume", Save.FxVolume);
            SetMixerVolume("VoiceVolume", Save.VoiceVolume);
            SetMixerVolume("VoiceBackVolume", Save.VoiceBackVolume);
            // Names are zero-padded, so index 3 becomes v03Volume, matching the names PlayVoice
            // builds from its dupe argument.
            for (int i = 0; i < Save.subVoiceVolume.Length; i++)
            {
                SetMixerVolume(string.Format("v{0:00}Volume", i), Save.subVoiceVolume[i]);
            }
        }

        void Apply(Channel ch)
        {
            float v = ch.fade;
            foreach (string n in ch.levels)
            {
                float db;
                // Undoes the conversion with 10^(dB/40), so −12 dB gives back 0.5 and −80 or lower
                // counts as silence. Gains multiply: master 0.5 and BGM 0.5 at fade 1 give a
                // volume of 0.25.
                if (_mixerVolume.TryGetValue(n, out db)) v *= db <= -80f ? 0f : Mathf.Pow(10f, db / 40f);
            }
            ch.source.volume = v;
        }

        //---- 再生と停止

        void Play(Channel ch, AudioClip clip, bool loop, float delay)
        {
            StopFade(ch);
            ch.source.Stop();
            ch.source.clip = clip;
            ch.source.loop = loop;
            ch.fade = 1f;
            Apply(ch);
            if (delay > 0f) ch.source.PlayDelayed(delay);
            else ch.source.Play();
            // clip must not be null. The file name defaults to the clip name; callers that track a
            // different name overwrite it afterwards.
            ch.file = clip.name;
        }

        void Stop(Channel ch, float fade = 0f)
        {
            StopFade(ch);
            // The file name and the next flag are cleared at once, even while a fade-out is still
            // running.
            ch.file = string.Empty;
            ch.next = false;
            // Fades only when asked and the source is playing; otherwise it stops at once.
            if (fade > 0f && ch.source.isPlaying) ch.fading = StartCoroutine(FadeStop(ch, fade));
            else ch.source.Stop();
        }

        void StopFade(Channel ch)
        {
            if (ch.fading != null) StopCoroutine(ch.fading);
            ch.fading = null;
        }

        IEnumerator Fade(Channel ch, float to, float time)
        {
            float from = ch.fade;
            // Uses unscaled time so fades still advance when the time scale is 0, and starts from
            // the current fade level; with time 0 the loop is skipped and the level jumps to the
            // target.
            for (float t = 0f; t < time; t += Time.unscaledDeltaTime)
            {
                ch.fade = Mathf.Lerp(from, to, t / time);
                Apply(ch);
                yield return null;
            }
            ch.fade = to;
            Apply(ch);
        }

        IEnumerator FadeStop(Channel ch, float time)
        {
            yield return Fade(ch, 0f, time);
            ch.source.Stop();
            ch.fading = null;
        }

        IEnumerator FadeOutFadeIn(Channel ch, AudioClip clip, string file, bool loop, float time)
        {
            yield return Fade(ch, 0f, time);
            // Cleared before Play, whose StopFade would otherwise stop this very coroutine and
            // skip the fade-in.
            ch.fading = null;
            Play(ch, clip, loop, 0f);
            // Restores the caller's file name, which Play overwrote with the clip name, and sets
            // the level to 0 so the fade-in starts silent.
            ch.file = file;
            ch.fade = 0f;
            Apply(ch);
            ch.fading = StartCoroutine(Fade(ch, 1f, time));
        }

        /// <summary>
        /// ファイル(アセットバンドル)を読み込んで再生する
        /// </summary>
        IEnumerator LoadPlay(string file, Action<AudioClip> play)
        {
            yield return AssetLoad.AssetBundleMount(file);
            AudioClip clip = AssetLoad.LoadToUnMount<AudioClip>(file);
            if (clip != null) play(clip);
        }

        //---- BGM

        /// <summary>
        /// BGM (同じファイルを再生中なら続ける)
        /// </summary>
        public void PlayBgm(AudioClip clip, string file = null, PlayMode mode = PlayMode.Play, float fade = 0f)
        {
            PlayBgm(clip, file, mode, fade, true);
        }

        public void PlayBgm(AudioClip clip, string file, int mode, float fade)
        {
            PlayBgm(clip, file, (PlayMode)mode, fade, true);
        }

        public void PlayBgm(AudioClip clip, bool loop)
        {
            PlayBgm(clip, null, PlayMode.Play, 0f, loop);
        }

        void PlayBgm(AudioClip clip, string file, PlayMode mode, float fade, bool loop)
        {
            if (clip == null) return;
            file = file ?? clip.name;
            // Returns without restarting when the same clip under the same file name is already
            // playing, so repeated calls for one track keep it going.
            if (bgm.file == file && bgm.source.clip == clip && bgm.source.isPlaying) return;
            // Cross-fades only in FadeOutFadeIn mode with a positive time while something plays;
            // otherwise the clip starts at once.
            if (mode == PlayMode.FadeOutFadeIn && fade > 0f && bgm.source.isPlaying)
            {
                StopFade(bgm);
                bgm.file = file;
                bgm.fading = StartCoroutine(FadeOutFadeIn(bgm, clip, file, loop, fade));
                return;
            }
            Play(bgm, clip, loop, 0f);
            bgm.file = file;
        }

        public void StopBgm(float fade = 0f)
        {
            Stop(bgm, fade);
        }

        //---- 効果音・システム音

        public void PlaySound(string name, AudioClip clip, float delay = 0f)
        {
            // Each name has its own source, so sounds with different names overlap, while a new
            // sound under a used name cuts off the old one.
            if (clip != null) Play(GetChannel(_sounds, name, "FxVolume"), clip, false, delay);
        }

        public void PlaySound(string name, string file, float delay = 0f)
        {
            // Loads asynchronously, so the sound starts only after the bundle is mounted, possibly
            // after later calls.
            StartCoroutine(LoadPlay(file, clip => PlaySound(name, clip, delay)));
        }

        public void StopSound()
        {
            foreach (var ch in _sounds.Values) Stop(ch);
        }

        public void PlaySystem(AudioClip clip)
        {
            PlaySystem(string.Empty, clip);
        }

        public void PlaySystem(string file)
        {
            StartCoroutine(LoadPlay(file, clip => PlaySystem(string.Empty, clip)));
        }

        public void PlaySystem(string name, AudioClip clip, float delay = 0f)
        {
            if (clip != null) Play(GetChannel(_systems, name, "SystemVolume"), clip, false, delay);
        }

        //---- ボイス

        /// <summary>
        /// ボイス
        /// </summary>
        /// <param name="next">次のページまで続ける</param>
        /// <param name="dupe">キャラクター別の音量の番号 (-1:なし)</param>
        public void PlayVoice(AudioClip clip, string file, bool next = false, int dupe = -1)
        {
            if (clip == null) return;
            // The parameter list is rebuilt each call; dupe 3 adds v03Volume, while a dupe with no
            // stored parameter, such as 22 or above, adds no further reduction.
            voice.levels = dupe >= 0
                ? new[] { "MasterVolume", "VoiceVolume", string.Format("v{0:00}Volume", dupe) }
                : new[] { "MasterVolume", "VoiceVolume" };
            Play(voice, clip, false, 0f);
            voice.file = file;
            voice.next = next;
        }

        public void StopVoice()
        {
            Stop(voice);
        }

        public bool IsVoicePlay()
        {
            return voice.source.isPlaying;
        }

        /// <summary>
        /// ボイスの音量が0でないか (channel:キャラクター別の番号、-1:ボイス全体)
        /// </summary>
        public bool GetVolPlayVoice(int channel)
        {
            // channel must be -1 or a valid index into subVoiceVolume, otherwise this throws; only
            // the saved settings are checked, not the master volume.
            if (channel != -1) return Save.subVoiceVolume[channel] != 0;
            return Save.VoiceVolume != 0;
        }

        public void PlayVoiceBack(AudioClip clip)
        {
            if (clip != null) Play(_voiceBack, clip, true, 0f);
        }

        public void StopVoiceBack()
        {
            Stop(_voiceBack);
        }

        public void MuteVoiceBack(bool b)
        {
            // Muting silences the source but keeps it playing, so unmuting resumes at the current
            // position.
            _voiceBack.source.mute = b;
        }

        //---- 環境音

        public void PlayAtoms(AudioClip clip)
        {
            if (clip != null) Play(_atoms, clip, true, 0f);
        }

        public void PlayAtoms(string file)
        {
            StartCoroutine(LoadPlay(file, PlayAtoms));
        }

        public void StopAtoms()
        {
            Stop(_atoms);
        }

        public void MuteAtoms(bool b)
        {
            _atoms.source.mute = b;
        }

        //---- 全体

        public void StopAll()
        {
            // Stops every channel without fading; mute flags on voice background and ambience stay
            // as set.
            foreach (var ch in AllChannels()) Stop(ch);
        }

        /// <summary>
        /// BGM以外を止める
        /// </summary>
        public void StopAllwoBgm()
        {
            foreach (var ch in AllChannels())
            {
                if (ch != bgm) Stop(ch);
            }
        }

        //---- オプションの試聴

        public void PlayTest(AudioClip clip, bool isVoice)
        {
            // Parameters are set even when clip is null; a non-voice preview is scaled by the
            // master volume alone.
            _test.levels = isVoice ? new[] { "MasterVolume", "VoiceVolume" } : new[] { "MasterVolume" };
            if (clip != null) Play(_test, clip, false, 0f);
        }

        public void StopTest()
        {
            Stop(_test);
        }

        //---- 動画

        public void PlayVideo(VideoClip clip)
        {
            videoPlayer.clip = clip;
            videoPlayer.Play();
        }

        public void PauseVideo()
        {
            videoPlayer.Pause();
        }

        public void StopVideo()
        {
            videoPlayer.Stop();
        }
    }
}
