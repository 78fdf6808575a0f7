/*
 * Creates T with its parameterless constructor on the first Instance read and returns that same
 * object afterwards.
 */
using UnityEngine;

public class Singleton<T> where T : new() {
    private static T mInstance;
    public static T Instance {
        get {
            if (mInstance == null) {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
