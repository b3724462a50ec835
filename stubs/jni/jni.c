/* Stand-in for the Java VM's invocation interface, which can't run here: the five calls that
   JavaVM.cs imports from "jni", answering as the VM does and keeping whether each thread is
   attached. */
#define JNI_OK 0
#define JNI_EDETACHED (-2)
#define JNI_EVERSION (-3)

static __thread int attached;

int DestroyJavaVM(void) { return JNI_OK; }
int AttachCurrentThread(void) { attached = 1; return JNI_OK; }
int AttachCurrentThreadAsDaemon(void) { attached = 1; return JNI_OK; }
int DetachCurrentThread(void) { attached = 0; return JNI_OK; }

/* The JNI versions Android knows: 1.1, 1.2, 1.4 and 1.6. */
int GetEnv(int version)
{
	if (version != 0x00010001 && version != 0x00010002 && version != 0x00010004 && version != 0x00010006)
		return JNI_EVERSION;
	return attached ? JNI_OK : JNI_EDETACHED;
}
