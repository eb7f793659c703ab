// Stand-in for the first-person shooter kit: the camera, the player with his hit points, the drawn
// weapon, the enemies' damage and death, and the explosion effects (logged, nothing is drawn).
using System.Collections;
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject playerObj;
    Camera view;
    float ownFieldOfView;

    void Start()
    {
        view = GetComponent<Camera>();
        ownFieldOfView = view.fieldOfView;
    }

    /// <summary>While zoomed the camera takes the HUD's field of view (PlayerPref.Fov), else its own.</summary>
    void Update()
    {
        view.fieldOfView = PlayerPref.IsZoom ? PlayerPref.Fov : ownFieldOfView;
    }
}

public class WeaponEffects : MonoBehaviour
{
    public void ExplosionEffect(Vector3 position)
    {
        Debug.Log("Explosion at " + position);
    }
}

public class ExplosiveObject : MonoBehaviour { }

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float maximumHitPoints = 100f;
    public WeaponEffects WeaponEffectsComponent;

    /// <summary>Lowers the hit points (not while the relive's god mode lasts) and shows them on the HUD.</summary>
    public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
    {
        if (Singleton<UnityCallSDK>.Instance.isGodMode)
        {
            return;
        }
        hitPoints = Mathf.Clamp(hitPoints - damage, 0, maximumHitPoints);
        GameObject.Find("GP_Manager").GetComponent<GP_manager>().Health(hitPoints);
    }
}

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100f;
    bool dead;

    /// <summary>The first time the hit points reach 0 the character dies: the kill is counted and reported.
    /// A hostage is not a kill: it plays its own death.</summary>
    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos, Transform attacker, bool isPlayer, bool isExplosion, Object hitBody = null, float bodyHitForce = 0f)
    {
        if (dead)
        {
            return;
        }
        hitPoints -= damage;
        if (hitPoints > 0)
        {
            return;
        }
        dead = true;
        Hostage self = GetComponent<Hostage>();
        if (self != null)
        {
            self.Die();
            return;
        }
        PlayerPref.KillEnemy++;
        GameObject.Find("GP_Manager").GetComponent<GP_manager>().KillEnemy();
        foreach (Hostage hostage in FindObjectsOfType<Hostage>())
        {
            hostage.Rescue_hostage();
        }
        gameObject.SetActive(false);
    }
}

/// <summary>The drawn weapon: while enabled it is PlayerPref.CurrentGun.</summary>
public class WeaponBehavior : MonoBehaviour
{
    public string weaponName = "Sniper";
    public int bulletsPerClip = 5;
    public int ammo = 50;
    public float reloadTime = 1f;

    void OnEnable()
    {
        PlayerPref.CurrentGun = gameObject;
        PlayerPref.CurrentWeaponName = weaponName;
        PlayerPref.BulletLeft = bulletsPerClip;
        PlayerPref.Ammo = ammo;
    }

    public IEnumerator Reload()
    {
        Debug.Log("Reloading " + weaponName);
        yield return new WaitForSeconds(reloadTime);
        PlayerPref.BulletLeft = bulletsPerClip;
        PlayerPref.Ammo = ammo;
        GameObject.Find("GP_Manager").GetComponent<GP_manager>().Ammo();
    }
}
