// Stand-in for the AutoFadeAlternative scene-fader asset: ToEnd fades out over fadeTime, then
// loads nextScene (set by the host).
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFadeAlternative : MonoBehaviour
{
    public bool ToEnd;
    public float fadeTime = 1f;
    public string nextScene;
    float fade;

    void Update()
    {
        if (!ToEnd) return;
        fade += Time.deltaTime;
        if (fade >= fadeTime)
        {
            ToEnd = false;
            fade = 0;
            SceneManager.LoadScene(nextScene);
        }
    }
}
