/*
 * Applies a visual theme to the scene according to the selected character: it recolors shared
 * materials, swaps the background material, sets fog and toggles background decorations and the
 * tutorial variant. Start and the character-changed event call the parameterless ChangeTheme. That
 * method maps a character name to a Theme, then to a ThemeMaterial preset, and applies the preset.
 * Fog reads both currentMat and currentWeather, so ChangeFog(Weather) needs a preset applied
 * first. Requests are ignored while the game status is InGame.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeThemeController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to whichever instance woke last.
    /// </summary>
    public static ChangeThemeController instance;

    [System.Serializable]
    public class MaterialVariable
    {
        /// <summary>
        /// Only material and color are read when a preset is applied; name is never read here.
        /// </summary>
        public string name;
        /// <summary>
        /// Writing color to this material changes every renderer that shares it, not one object.
        /// </summary>
        public Material material;
        public Color color;
    }

    /// <summary>
    /// Its material is replaced by the preset's background_Material on each apply.
    /// </summary>
    public MeshRenderer background_Image;

    /// <summary>
    /// Each decoration below is shown or hidden by the same-named flag in BackgroundObject.
    /// </summary>
    public GameObject cloud;
    public GameObject root;
    public GameObject big_Rock;
    public GameObject small_Stone;
    public GameObject mario_Pipe;
    public GameObject mario_Floating_Wall;
    public GameObject mario_SideWall;
    public GameObject rainbow_BlinkingStar;
    public GameObject rainbow_ParticleStar;
    public GameObject rainbow_Stone;
    public GameObject squirrel_Nut;
    public GameObject pacman_Ghost;
    public GameObject rabbit_Carrot;
    public GameObject pug_Bone;
    public GameObject rainbow_Starfall;
    public GameObject panda_Rock;
    /// <summary>
    /// After SetTutorial, exactly one of these two objects is active.
    /// </summary>
    public GameObject tutorial_Black;
    public GameObject tutorial_White;

    [System.Serializable]
    public class FogSetting
    {
        public Color fog_color;
        /// <summary>
        /// Copied into RenderSettings fog start and end distances, which Unity uses for linear fog.
        /// </summary>
        public float range_Start;
        public float range_End;
    }

    [System.Serializable]
    public class ThemeMaterial
    {
        /// <summary>
        /// Every list below is handled the same way, each entry getting its own color, so the split
        /// only groups entries in the inspector.
        /// </summary>
        public List<MaterialVariable> normalPlatform;
        public List<MaterialVariable> springPlatform;
        public List<MaterialVariable> steelPlatform;
        public List<MaterialVariable> TreadmillPlatform;
        public List<MaterialVariable> TriggerPlatform;
        public List<MaterialVariable> backgroundBigRock;
        public List<MaterialVariable> backgroundSmallRock;
        public List<MaterialVariable> others;

        /// <summary>
        /// currentWeather selects between these two settings.
        /// </summary>
        public FogSetting fog_Normal;
        public FogSetting fog_Rain;
        public BackgroundObject backgroundObject;
        public Tutorial tutorial_Color;

        public Material background_Material;
    }
    [System.Serializable]
    public struct BackgroundObject
    {
        public bool cloud;
        public bool root;
        public bool big_Rock;
        public bool small_Stone;
        public bool mario_Pipe;
        public bool mario_Floating_Wall;
        public bool mario_SideWall;
        public bool rainbow_BlinkStar;
        public bool rainbow_ParticleStar;
        public bool rainbow_Stone;
        public bool squirrel_Nuts;
        public bool pacman_Ghost;
        public bool rabbit_Carrot;
        public bool pug_Bone;
        public bool starfall;
        public bool panda_Rock;
    }

    /// <summary>
    /// Presets for each theme; Theme.other has no preset and no case in ChangeTheme(Theme).
    /// </summary>
    public ThemeMaterial normal;
    public ThemeMaterial ironMan;
    public ThemeMaterial pacMan;
    public ThemeMaterial mario;
    public ThemeMaterial rainbow;
    public ThemeMaterial squirrel;
    public ThemeMaterial rabbit;
    public ThemeMaterial pug;
    public ThemeMaterial panda;
    public enum Theme
    {
        Normal,Irong_Man,Pacman,Mario,
        other,
        Rainbow,
        Squirrel,
        Rabbit,
        Pug,
        Panda
    }
    public enum Tutorial
    {
        Black,
        White
    }

    public enum Weather
    {
        Normal,
        Rain
    }
    /// <summary>
    /// Read only by ChangeThemeTest to decide which way to toggle.
    /// </summary>
    Theme currentTheme;
    /// <summary>
    /// Defaults to Normal, the first enum value, until ChangeFog(Weather) is called.
    /// </summary>
    Weather currentWeather;
    /// <summary>
    /// Last applied preset; null until the first apply, and ChangeFog reads it.
    /// </summary>
    ThemeMaterial currentMat;

    void Awake()
    {
        instance = this;
        // Paired with the removal in OnDestroy, so the static event does not keep calling a
        // destroyed controller.
        GameMaster.CharacterChangedEvent += ChangeTheme;
    }
    void Start()
    {
        // Applies a theme once at load even if no character-changed event fires.
        ChangeTheme();
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        GameMaster.CharacterChangedEvent -= ChangeTheme;
    }

    public void ChangeTheme()
    {
        // Switching characters mid-run leaves the current look in place.
        if (GameMaster.instance.GameStatus == GameMaster.GamePlayStatus.InGame)
        {
            return;
        }

        string characterName;

        // A negative StartingCharacter means fall back to the current character's name; otherwise
        // it indexes allCharacter.
        if (GameMaster.instance.StartingCharacter < 0)
        {
             characterName = GameMaster.instance.CurrentCharacterInUsed;
        }
        else
        {
            characterName = GameMaster.instance.allCharacter[GameMaster.instance.StartingCharacter].name;

        }

        // Names must match exactly; any unlisted name, for example "character_rabbit", falls to
        // Normal, while five different names such as "character_gong" all give Mario.
        switch (characterName)
        {
            case "character_IronMan":
                ChangeTheme(Theme.Irong_Man);
                break;
            case "character_pacMan":
                ChangeTheme(Theme.Pacman);
                break;
            case "character_cubebro":
            case "character_gong":
            case "character_xi":
            case "character_fa":
            case "character_cai":
                ChangeTheme(Theme.Mario);
                break;
            case "character_unicorn":
                ChangeTheme(Theme.Rainbow);
                break;
            case "character_squirrel":
                ChangeTheme(Theme.Squirrel);
                break;
            case "character_rabbit_02":
                ChangeTheme(Theme.Rabbit);
                break;
            case "character_pug":
                ChangeTheme(Theme.Pug);
                break;
            case "character_panda":
                ChangeTheme(Theme.Panda);
                break;
            default:
                ChangeTheme(Theme.Normal);
                break;
        }
    }

    /// <summary>
    /// Records the theme, then picks its preset; Theme.other is recorded but changes nothing
    /// visible.
    /// </summary>
    public void ChangeTheme(Theme theme)
    {
        currentTheme = theme;
        switch (theme)
        {
            case Theme.Irong_Man:
                ChangeTheme(ironMan);
                break;
            case Theme.Normal:
                ChangeTheme(normal);
                break;
            case Theme.Pacman:
                ChangeTheme(pacMan);
                break;
            case Theme.Mario:
                ChangeTheme(mario);
                break;
            case Theme.Rainbow:
                ChangeTheme(rainbow);
                break;
            case Theme.Squirrel:
                ChangeTheme(squirrel);
                break;
            case Theme.Rabbit:
                ChangeTheme(rabbit);
                break;
            case Theme.Pug:
                ChangeTheme(pug);
                break;
            case Theme.Panda:
                ChangeTheme(panda);
                break;

        }

    }
    /// <summary>
    /// Toggles between the Iron Man and normal presets; currentTheme is set here because the preset
    /// overload does not record it.
    /// </summary>
    public void ChangeThemeTest()
    {
        if (currentTheme == Theme.Irong_Man)
        {
            ChangeTheme(normal);
            currentTheme = Theme.Normal;
        }
        else
        {
            ChangeTheme(ironMan);
            currentTheme = Theme.Irong_Man;
        }
    }
    public void ChangeFog(Weather weather)
    {
        // Stored first, because ChangeFog picks the setting from this field.
        currentWeather = weather;

        ChangeFog();
    }

    /// <summary>
    /// Applies a preset in order: material colors, background, currentMat, fog, decorations,
    /// tutorial.
    /// </summary>
    void ChangeTheme(ThemeMaterial mat)
    {

        // Colors are written in list order, so if one material appears in two lists, the later
        // list's color wins.
        for (int i = 0; i < mat.normalPlatform.Count; i++)
        {
            mat.normalPlatform[i].material.color = mat.normalPlatform[i].color;
        }
        for (int i = 0; i < mat.springPlatform.Count; i++)
        {
            mat.springPlatform[i].material.color = mat.springPlatform[i].color;
        }
        for (int i = 0; i < mat.steelPlatform.Count; i++)
        {
            mat.steelPlatform[i].material.color = mat.steelPlatform[i].color;
        }
        for (int i = 0; i < mat.TreadmillPlatform.Count; i++)
        {
            mat.TreadmillPlatform[i].material.color = mat.TreadmillPlatform[i].color;
        }
        for (int i = 0; i < mat.TriggerPlatform.Count; i++)
        {
            mat.TriggerPlatform[i].material.color = mat.TriggerPlatform[i].color;
        }
        for (int i = 0; i < mat.backgroundBigRock.Count; i++)
        {
            mat.backgroundBigRock[i].material.color = mat.backgroundBigRock[i].color;
        }
        for (int i = 0; i < mat.backgroundSmallRock.Count; i++)
        {
            mat.backgroundSmallRock[i].material.color = mat.backgroundSmallRock[i].color;
        }
        for (int i = 0; i < mat.others.Count; i++)
        {
            mat.others[i].material.color = mat.others[i].color;
        }

        background_Image.material = mat.background_Material;
        // Must come before ChangeFog, which reads the fog settings from currentMat.
        currentMat = mat;
        ChangeFog();
        SetBackgroundObject(mat);
        SetTutorial(mat.tutorial_Color);
    }

    void ChangeFog()
    {
        // Only fog color and distances change; whether fog is on and its mode are left as they
        // are.
        switch (currentWeather)
        {
            case Weather.Normal:
                RenderSettings.fogColor = currentMat.fog_Normal.fog_color;
                RenderSettings.fogStartDistance = currentMat.fog_Normal.range_Start;
                RenderSettings.fogEndDistance = currentMat.fog_Normal.range_End;
                break;
            case Weather.Rain:
                Debug.Log("rain");
                RenderSettings.fogColor = currentMat.fog_Rain.fog_color;
                RenderSettings.fogStartDistance = currentMat.fog_Rain.range_Start;
                RenderSettings.fogEndDistance = currentMat.fog_Rain.range_End;
                break;
        }
    }

    void SetTutorial(Tutorial col)
    {
        // Any value other than Black gives the White tutorial.
        if (col == Tutorial.Black)
        {
            tutorial_Black.SetActive(true);
            tutorial_White.SetActive(false);
        }
        else
        {
            tutorial_White.SetActive(true);
            tutorial_Black.SetActive(false);
        }
    }

    /// <summary>
    /// All sixteen objects are set on every call, so decorations from the previous theme are hidden
    /// unless the new preset enables them.
    /// </summary>
    void SetBackgroundObject(ThemeMaterial mat)
    {
        cloud.SetActive(mat.backgroundObject.cloud);
        root.SetActive(mat.backgroundObject.root);
        big_Rock.SetActive(mat.backgroundObject.big_Rock);
        small_Stone.SetActive(mat.backgroundObject.small_Stone);
        mario_Pipe.SetActive(mat.backgroundObject.mario_Pipe);
        mario_Floating_Wall.SetActive(mat.backgroundObject.mario_Floating_Wall);
        mario_SideWall.SetActive(mat.backgroundObject.mario_SideWall);
        rainbow_BlinkingStar.SetActive(mat.backgroundObject.rainbow_BlinkStar);
        rainbow_ParticleStar.SetActive(mat.backgroundObject.rainbow_ParticleStar);
        rainbow_Stone.SetActive(mat.backgroundObject.rainbow_Stone);
        squirrel_Nut.SetActive(mat.backgroundObject.squirrel_Nuts);
        pacman_Ghost.SetActive(mat.backgroundObject.pacman_Ghost);
        rabbit_Carrot.SetActive(mat.backgroundObject.rabbit_Carrot);
        pug_Bone.SetActive(mat.backgroundObject.pug_Bone);
        rainbow_Starfall.SetActive(mat.backgroundObject.starfall);
        panda_Rock.SetActive(mat.backgroundObject.panda_Rock);
    }
}
