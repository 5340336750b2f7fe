package com.starlight.talkingbunny;

import android.media.AudioFormat;
import android.media.AudioManager;
import android.media.AudioRecord;
import android.media.AudioTrack;
import android.media.MediaRecorder;
import android.os.Bundle;
import com.unity3d.player.UnityPlayerNativeActivity;
import java.util.Arrays;

/** Repeats what the user says: plays each phrase back once a stretch of silence ends it. */
public class TalkingJasperUnityPlayerNativeActivity extends UnityPlayerNativeActivity {
    private static final int RATE = 44100;
    // A chunk whose loudest sample passes LOUD starts or goes on with a phrase; SILENCE quiet samples end it.
    private static final int LOUD = 2000, SILENCE = RATE / 2;
    private static volatile boolean listening = true, playing;

    @Override
    protected void onCreate(Bundle savedInstanceState) {
        super.onCreate(savedInstanceState);
        new Thread(this::listen).start();
    }

    private void listen() {
        AudioRecord recorder = new AudioRecord(MediaRecorder.AudioSource.MIC, RATE,
                AudioFormat.CHANNEL_IN_MONO, AudioFormat.ENCODING_PCM_16BIT, RATE * 2);
        recorder.startRecording();
        short[] chunk = new short[RATE / 10], phrase = new short[0];
        int quiet = 0;
        while (true) {
            int n = recorder.read(chunk, 0, chunk.length);
            if (!listening) {
                phrase = new short[0];
                continue;
            }
            int peak = 0;
            for (int i = 0; i < n; i++) {
                peak = Math.max(peak, Math.abs(chunk[i]));
            }
            if (peak > LOUD) {
                quiet = 0;
            } else if (phrase.length == 0) {
                continue;
            } else {
                quiet += n;
            }
            phrase = Arrays.copyOf(phrase, phrase.length + n);
            System.arraycopy(chunk, 0, phrase, phrase.length - n, n);
            if (quiet >= SILENCE) {
                play(phrase, phrase.length - quiet);
                phrase = new short[0];
            }
        }
    }

    private void play(short[] phrase, int length) {
        AudioTrack track = new AudioTrack(AudioManager.STREAM_MUSIC, RATE,
                AudioFormat.CHANNEL_OUT_MONO, AudioFormat.ENCODING_PCM_16BIT, RATE, AudioTrack.MODE_STREAM);
        playing = true;
        track.play();
        track.write(phrase, 0, length);
        track.stop();
        track.release();
        playing = false;
    }

    public static boolean isAppPlaying() {
        return playing;
    }

    public static void startListening() {
        listening = true;
    }

    public static void stopListening() {
        listening = false;
    }
}
