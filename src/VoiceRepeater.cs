/*
 * Records the user's voice from the microphone and plays it back at a higher pitch. StartTalking
 * opens a looping one-second microphone clip; each Update copies that clip into samplesToTest, and
 * Listen waits out an initial delay, starts copying samples into data when it hears speech, and
 * stops after enough silent frames or maxTimeTalking seconds. PlayAudio then plays data as a new
 * clip, CheckSamplesToLips reports playback loudness through the talking events, and End restores
 * the UI when playback finishes. Callers subscribe through the Register methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class VoiceRepeater : Manager_Instance<VoiceRepeater> {

    public delegate void VoiceRepeaterEvent();
    /// <summary>
    /// startListen fires when speech is first detected, startTalking when recording ends, and
    /// endTalking on an Update after that in which the AudioSource is not playing, which can be the
    /// same Update.
    /// </summary>
    private event VoiceRepeaterEvent startListenEvent;
    private event VoiceRepeaterEvent startTalkingEvent;
    private event VoiceRepeaterEvent endTalkingEvent;

    public delegate void TalkEvent(float volumen);
    /// <summary>
    /// Receive the highest sample value played since the last check: talkingEvent when it exceeds
    /// mute, talkingLevelMuteEvent otherwise.
    /// </summary>
    private event TalkEvent talkingEvent;
    private event TalkEvent talkingLevelMuteEvent;

    //Debug
    private bool isDebug = false;
    public bool IsDebug
    {
        set{this.isDebug = value;}
        get{ return this.isDebug; }
    }

    //Microphone
    private string microphone;

    private bool is_speaking;
    public Popup_Repeat com_pr;

    //Record
    private AudioSource audioSource;
    private AudioClip clip;
    /// <summary>
    /// Copy of the whole looping microphone clip, refreshed every Update and read as a ring buffer.
    /// </summary>
    private float[] samplesToTest;
    /// <summary>
    /// Samples recorded since speech was detected; replaced with a new list at each recording
    /// start.
    /// </summary>
    List<float> data = new List<float>();
    private bool record = false;
    private bool playing = false;
    /// <summary>
    /// Consecutive Update calls without speech while recording; at maxLoopWithoutRecord the
    /// recording stops, so at 60 frames per second the default 30 is half a second of silence.
    /// </summary>
    int loopWithoutRecord = 0;

    //Start configuration
    public int maxLoopWithoutRecord = 30;

    //Configuration
    public float mute = 0.008f;
    public float timeToListenAgain = 1f;
    public float initialTimeToListen = 2f;
    public float timeBetweenEvents = 0.02f;
    public float maxTimeTalking = 30f;

    public bool is_usable = true;
    private bool readyToRecord = true;

    /// <summary>
    /// Next ring-buffer index to copy or scan, chasing posLastSample, the microphone's current
    /// write position.
    /// </summary>
    private int posSamplesToPlay = 0;
    private float timeToStartRecord = 0;
    private int posLastSample = 0;
    private bool start = false;
    private int lastSampleLips = 0;

    private float endTimeToTalking = 0;

    void Start()
    {
        this.audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    public void StopTalking()
    {
        // Releases the buffers and the microphone; clearing start makes Update return before it
        // reads them, and StartTalking must run again before listening resumes.
        this.samplesToTest = null;
        this.data = null;
        Microphone.End(this.microphone);
        this.audioSource.Stop();
        this.start = false;
    }

    public void StartTalking(string microphone = null, int frequency = 44100)
    {
        if (microphone == string.Empty)
            microphone = null;

        int min;
        int max;
        Microphone.GetDeviceCaps(microphone, out min, out max);
        // Zero for both means the device takes any rate.
        if ((min != 0 || max != 0) && (frequency < min || frequency > max))
        {
            // For example, a device reporting 8000 to 16000 Hz turns the default 44100 into 16000,
            // and a request below 8000 becomes 8000.
            frequency = frequency < min ? min : max;
        }

        // The clip loops over one second, so its buffer is overwritten every second and must be
        // copied out each frame; samplesToTest holds one full clip.
        this.clip = Microphone.Start(microphone, true, 1, frequency);
        this.microphone = microphone;
        this.samplesToTest = new float[this.clip.samples * this.clip.channels];
        this.record = false;
        this.playing = false;
        this.readyToRecord = false;
        this.loopWithoutRecord = 0;
        this.posSamplesToPlay = 0;
        this.posLastSample = 0;
        this.endTimeToTalking = 0;

        // readyToRecord stays false until this time, so speech in the first initialTimeToListen
        // seconds is ignored.
        this.timeToStartRecord = Time.time + this.initialTimeToListen;

        this.start = true;
    }

    public void SetUsable(bool u)
    {
        this.is_usable = u;
    }

    void Update()
    {
       // The End check below sits outside this block, so it still runs after SetUsable(false).
       if(this.is_usable)
       {
           if (!this.start) return;

           // The write position is read before GetData, so the samples up to it are already in the
           // copy.
           this.posLastSample = Microphone.GetPosition(this.microphone);
           this.clip.GetData(this.samplesToTest, 0);

           this.Listen();

           if (this.record)
               this.RecordSound();

           if (this.audioSource.isPlaying)
               this.CheckSamplesToLips();

           if (!this.audioSource.isPlaying)
           {
               if (this.playing)
               {
                   if (this.endTalkingEvent != null) this.endTalkingEvent();
                   this.timeToStartRecord = Time.time + this.timeToListenAgain;
                   this.playing = false;
               }

               if (Time.time > this.timeToStartRecord)
               {
                   this.readyToRecord = true;
               }
           }
       }

        //Repeat END

       if (this.is_speaking && !audioSource.isPlaying)
           this.End();
    }

    public void PlayAudio()
    {
        this.com_pr.SetReturn(false);
        Manager_Instance<Manager_UIMovement>.instance.RepeatUIAni(1);
        // The clip has one channel at the microphone's frequency and holds exactly the recorded
        // samples.
        this.audioSource.clip = AudioClip.Create(string.Empty, this.data.Count, 1, this.clip.frequency, false, false);

        this.audioSource.clip.SetData(this.data.ToArray(), 0);
        // Pitch 1.25 plays the recording faster and higher: 4 seconds of speech lasts 3.2 seconds.
        this.audioSource.pitch = 1.25f;
        this.lastSampleLips = 0;
        this.audioSource.Play();
        is_speaking = true;
    }

    void End()
    {
        this.com_pr.SetReturn(true);
        Manager_Instance<Manager_UIMovement>.instance.RepeatUIAni(0);
        Manager_Instance<Manager_Character>.instance.PlayAnimation(0);
        is_speaking = false;
    }

    private void RecordSound()
    {
        int max = this.samplesToTest.Length;

        // A read index past the write index means the microphone has wrapped, so the tail is
        // copied first and then the head; for example, with a 44100-sample buffer, read 40000 and
        // write 3000 copy 40000 to 44099, then 0 to 2999.
        if (this.posSamplesToPlay > this.posLastSample)
        {
            this.CopySamples(this.posSamplesToPlay, max);
            this.posSamplesToPlay = 0;
        }
        this.CopySamples(this.posSamplesToPlay, this.posLastSample);
        this.posSamplesToPlay = this.posLastSample;
    }

    private void CopySamples(int ini, int max)
    {
        for (int i = ini; i < max; i++)
        {
            this.data.Add(this.samplesToTest[i]);
        }
    }

    private void CheckSamplesToLips()
    {
        int pos = this.audioSource.timeSamples;
        // Starting at -1 means a frame with no new samples reports -1 through the mute event;
        // timeSamples can index data because the playing clip was built from it.
        float level = -1;
        for (int i = this.lastSampleLips; i < pos; i++)
        {
            level = Mathf.Max(level, this.data[i]);
        }

        if (level > this.mute)
        {
            if (this.talkingEvent != null) this.talkingEvent(level);
        }
        else
        {
            if (this.talkingLevelMuteEvent != null) this.talkingLevelMuteEvent(level);
        }

        this.lastSampleLips = pos;
    }

    private int CheckSpeak()
    {
        int max = this.samplesToTest.Length;
        int posSpeak;

        // Once the maxTimeTalking deadline passes, this reports no speech, which lets Listen end
        // the recording through its silence count.
        if (Time.time >= this.endTimeToTalking && this.endTimeToTalking != 0)
        {
            return -1;
        }

        // On a wrap the tail, from the read index to the end, is scanned first; the head is
        // scanned only if the tail holds no speech.
        if (this.posSamplesToPlay > this.posLastSample)
        {
            posSpeak = this.LoopCheckSpeak(this.posSamplesToPlay, max);
            if (posSpeak > 0)
            {
                return posSpeak;
            }
        }

        posSpeak = this.LoopCheckSpeak(this.posSamplesToPlay, this.posLastSample);
        return posSpeak;
    }

    private int LoopCheckSpeak(int ini, int max)
    {
        float abs;
        int loop = 0;
        for (int i = ini; i < max; i++)
        {
            abs = Mathf.Abs(this.samplesToTest[i]);
            // Speech needs more than five consecutive samples at or above mute; for example, loud
            // samples at 100 to 105 return 105, and any quieter sample resets the count.
            if (abs >= this.mute)
            {
                loop++;
                if (loop > 5)
                {
                    return i;
                }
            }
            else
                loop = 0;
        }
        return -1;
    }

    private void Listen()
    {
        if (this.readyToRecord)
        {
            int posSpeak = this.CheckSpeak();
            // While not recording, the first detected speech starts a recording at the detected
            // index, with a fresh data list and a maxTimeTalking deadline.
            if (!this.record)
            {
                if (posSpeak >= 0)
                {
                    this.endTimeToTalking = Time.time + this.maxTimeTalking;
                    this.data = new List<float>();
                    if (this.startListenEvent != null)
                    {
                        this.startListenEvent();
                    }
                    this.posSamplesToPlay = posSpeak;
                    this.record = true;
                    return;
                }
            }
            else
            {
                if (posSpeak < 0)
                {
                    Manager_Instance<Manager_Character>.instance.PlayAnimation(1);

                    if (!this.record)
                    {
                        this.posSamplesToPlay = this.posLastSample;
                    }
                    else if (this.record)
                    {
                        this.loopWithoutRecord++;
                        if (this.loopWithoutRecord >= this.maxLoopWithoutRecord)
                        {
                            // Enough silence ends the recording: listening is blocked, playing is
                            // set so a later non-playing Update fires endTalkingEvent and restarts
                            // the listen delay, and a last RecordSound copies the remaining
                            // samples.
                            this.endTimeToTalking = 0;
                            this.record = false;
                            this.playing = true;
                            this.readyToRecord = false;
                            this.loopWithoutRecord = 0;

                            if (this.startTalkingEvent != null)
                                this.startTalkingEvent();

                            this.RecordSound();
                        }
                    }
                }
                else
                {
                    this.loopWithoutRecord = 0;
                }
            }
        }
    }

    public void RegisterStartListen(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.startListenEvent += callback;
        }
    }
    
    public void RegisterStartTalking(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.startTalkingEvent += callback;
        }
    }
    
    public void RegisterEndTalking(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.endTalkingEvent += callback;
        }
    }

    public void RegisterTalking(TalkEvent callback)
    {
        if (callback != null)
        {
            this.talkingEvent += callback;
        }
    }

    public void RegisterTalkingLevelMute(TalkEvent callback)
    {
        if (callback != null)
        {
            this.talkingLevelMuteEvent += callback;
        }
    }

    public void UnRegisterStartListen(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.startListenEvent -= callback;
        }
    }

    public void UnRegisterStartTalking(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.startTalkingEvent -= callback;
        }
    }
    
    public void UnRegisterEndTalking(VoiceRepeaterEvent callback)
    {
        if (callback != null)
        {
            this.endTalkingEvent -= callback;
        }
    }

    public void UnRegisterTalking(TalkEvent callback)
    {
        if (callback != null)
        {
            this.talkingEvent -= callback;
        }
    }

    public void UnRegisterTalkingLevelMute(TalkEvent callback)
    {
        if (callback != null)
        {
            this.talkingLevelMuteEvent -= callback;
        }
    }
}
