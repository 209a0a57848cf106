// Stand-in for Unity's scene module (UnityEngine.SceneManagement). The garage script imports the
// namespace and calls nothing in it; the empty class only makes the namespace exist.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
