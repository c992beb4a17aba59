public interface IRamCapturerFactory
{
    IRamCapturer Create();
}
