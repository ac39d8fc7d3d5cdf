using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The round: cubes slide in at the role's level, the role jumps onto them and the stack grows; a
/// cube that reaches the standing role ends the round.
/// </summary>
public class GamePlay : MonoBehaviour {

    public static GamePlay Instance;

    public RoleMgr roleMgr;
    public ThemeData[] themes;
    public TextEffect textEffectTemp;

    public const float CubeSpeed = 4f;
    public const float StartDistance = 4f;
    /// <summary>
    /// The role and a cube overlap when their centres are closer than this.
    /// </summary>
    public const float CubeSize = 1f;
    public const float PerfectDistance = 0.1f;

    private TextEffectPool textEffectPool;
    private ThemeData theme;
    private List<CubeObj> stack = new List<CubeObj>();
    private CubeObj cube;
    private float direction;
    private int score;
    private bool playing;
    private bool stopped;

	void Awake () {
        Instance = this;
        textEffectPool = new TextEffectPool(textEffectTemp, 3);
	}

	void Start () {
        SelectTheme(UserData.GetCurrentSelectedThemeID());
        roleMgr.SelectRole(UserData.GetCurrentSelectedCharID());
        GetRole().Init();
	}

	// Update is called once per frame
	void Update () {
        if (!playing)
        {
            return;
        }

        Vector3 pos = cube.transform.localPosition;
        pos.x += direction * CubeSpeed * Time.deltaTime;
        cube.transform.localPosition = pos;
        bool over = Mathf.Abs(pos.x) < CubeSize;

        Role role = GetRole();
        if (role.airTime > 0)
        {
            role.airTime -= Time.deltaTime;
            if (role.airTime <= 0)
            {
                role.Init();
                if (over)
                {
                    Land(Mathf.Abs(pos.x) < PerfectDistance);
                }
            }
        }
        else if (over)
        {
            Die();
        }
	}

    private void Land(bool perfect)
    {
        stack.Add(cube);
        score += perfect ? 2 : 1;
        roleMgr.transform.localPosition = new Vector3(0, stack.Count, 0);
        SoundMgr.Instance.PlayLandSound();
        if (perfect)
        {
            textEffectPool.GetOne().Play(GetRole().transform.position, "Perfect");
            SoundMgr.Instance.PlayPerfectSound();
        }
        MenuWindow.Instance.ShowScore(score);
        NextCube();
    }

    private void Die()
    {
        playing = false;
        stopped = true;
        GetRole().enabled = false;
        SoundMgr.Instance.PlayDeathSound();
        if (score > UserData.GetHighestScore())
        {
            UserData.SetHighestScore(score);
        }
        MenuWindow.Instance.ShowResult();
    }

    /// <summary>
    /// The next cube, coloured by the stack's height, comes from a random side.
    /// </summary>
    private void NextCube()
    {
        cube = theme.GetRandomCubeObj();
        cube.SetColor(theme.GetColorByIndex(stack.Count % 10));
        direction = Random.Range(0, 2) == 0 ? 1f : -1f;
        cube.transform.localPosition = new Vector3(-direction * StartDistance, stack.Count, 0);
        cube.gameObject.SetActive(true);
        playing = true;
    }

    public Role GetRole()
    {
        return roleMgr.GetRole();
    }

    public TextEffectPool GetTextEffectPool()
    {
        return textEffectPool;
    }

    public void SelectTheme(int id)
    {
        if (theme != null)
        {
            theme.Destroy();
        }
        theme = themes[id];
        theme.Init();
    }

    public void SetSkybox(Material skybox)
    {
        RenderSettings.skybox = skybox;
    }

    /// <summary>
    /// A random owned character in random mode, then a new round with its first cube.
    /// </summary>
    public void GameStart()
    {
        if (UserData.IsRandomChar())
        {
            roleMgr.SelectRole(UserData.GetRandomCharID());
        }
        GameReset();
        NextCube();
    }

    /// <summary>
    /// Every cube back in its pool, score 0, the role on the base.
    /// </summary>
    public void GameReset()
    {
        foreach (CubeObj c in stack)
        {
            c.Recycle();
        }
        stack.Clear();
        if (cube != null)
        {
            cube.Recycle();
            cube = null;
        }
        score = 0;
        playing = stopped = false;
        roleMgr.transform.localPosition = Vector3.zero;
        GetRole().Init();
        MenuWindow.Instance.ShowScore(score);
    }

    /// <summary>
    /// The cube that ended the round is taken away and the round goes on.
    /// </summary>
    public void Revive()
    {
        if (cube != null)
        {
            cube.Recycle();
            cube = null;
        }
        Resume();
    }

    /// <summary>
    /// Continues a stopped round.
    /// </summary>
    public void Resume()
    {
        if (!stopped)
        {
            return;
        }
        stopped = false;
        GetRole().Init();
        if (cube == null)
        {
            NextCube();
        }
        playing = true;
    }
}
