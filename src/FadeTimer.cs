/*
 * On start, fetches the RawImage on the same object and cross-fades its alpha to 0 over 3 seconds,
 * ignoring Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeTimer : MonoBehaviour
{
    private RawImage thisIsARawImageThatIWillBeUsing;

    private void Start()
    {
       thisIsARawImageThatIWillBeUsing = GetComponent<RawImage>();
       Fade();
    }

    private void Update()
    {
        
    }

    private void Fade()
    {
        thisIsARawImageThatIWillBeUsing.CrossFadeAlpha(0, 3, true);
    }
}
