using System;

using UnityEngine;

namespace RalroTix.JNI
{
/**
 * A Java class reached through JNI, released with Dispose (use it in a using block).
 */
public class JniClass : IDisposable
{
    private AndroidJavaClass mClass;

    /**
     * The class name in JNI form, e.g. "java/lang/System".
     */
    public JniClass(string className)
    { mClass = new AndroidJavaClass(className); }

    public string callStaticStringMethod(string methodName, params object[] args)
    { return mClass.CallStatic<string>(methodName, args); }

    public void Dispose()
    {
        if (mClass != null)
        {
            mClass.Dispose();
            mClass = null;
        }
    }
}
}
