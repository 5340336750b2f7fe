// Stand-in for Unity's player activity: creates the launcher activity and calls onCreate as Android would,
// then answers the C# bridge's static calls, one line each way.
package com.unity3d.player;

import android.app.Activity;
import java.io.BufferedReader;
import java.io.InputStreamReader;

public class UnityPlayerNativeActivity extends Activity {
    public static void main(String[] args) throws Exception {
        Class<?> launcher = Class.forName(args[0]);
        ((UnityPlayerNativeActivity) launcher.getDeclaredConstructor().newInstance()).onCreate(null);
        BufferedReader in = new BufferedReader(new InputStreamReader(System.in));
        for (String method; (method = in.readLine()) != null; ) {
            System.out.println(launcher.getMethod(method).invoke(null));
        }
        System.exit(0);
    }
}
