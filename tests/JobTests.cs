using Xunit;

public class JobTests
{
	[Fact]
	public void JavaVMGetEnvAnswersDetachedBeforeAnAttachAndOkAfter()
	{
		Assert.Equal(-2, JavaVM.GetEnv(0x00010006));
		Assert.Equal(0, JavaVM.AttachCurrentThread());
		Assert.Equal(0, JavaVM.GetEnv(0x00010006));
		Assert.Equal(0, JavaVM.DetachCurrentThread());
	}
}
