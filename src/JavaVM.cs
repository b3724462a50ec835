/*
 * Declares static entry points bound through P/Invoke to functions in a native library named jni,
 * each returning an int.
 */
using System.Runtime.InteropServices;
using UnityEngine;


public class JavaVM
{	[DllImport("jni")]
	public static extern int DestroyJavaVM();

	[DllImport("jni")]
	public static extern int AttachCurrentThread();

	[DllImport("jni")]
	public static extern int DetachCurrentThread();

	[DllImport("jni")]
	public static extern int GetEnv(int version);

	[DllImport("jni")]
	public static extern int AttachCurrentThreadAsDaemon();
};
