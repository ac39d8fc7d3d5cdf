using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Splash step that waits one second and then loads the main scene.
/// </summary>
public class Wait : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(WaitAndLoadMain());
    }

    IEnumerator WaitAndLoadMain()
    {
        yield return new WaitForSeconds(1.0f);

        // Loads by name, so a scene called "main" must be in the build settings.
        SceneManager.LoadScene("main");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
