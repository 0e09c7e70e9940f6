// Stand-in for the action-RPG kit: character status (health, attack stats, death), attack settings,
// bullet stats, the animation controller's animator and an ally's follow switch.
using UnityEngine;

public class StatusC : MonoBehaviour
{
    public int health = 100;
    public int maxHealth = 100;
    public int addAtk;
    public int addMatk;
    public Transform deathBody;

    /// <summary>Health goes down; at zero the death body appears in its place and the object goes.</summary>
    public void OnDamage(int amount, int element)
    {
        health -= amount;
        if (health > 0) return;
        health = 0;
        if (deathBody) Instantiate(deathBody, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    public void Revive() { health = maxHealth; }
}

public class AttackTriggerC : MonoBehaviour
{
    public GameObject mainModel;
    public AnimationClip[] attackCombo = new AnimationClip[3];
    public AttackSound sound = new AttackSound();
    public bool Fireball = true;
}

public class AttackSound
{
    public AudioClip hurtVoice;
}

public class BulletStatusC : MonoBehaviour
{
    public int atk;
    public int matk;
    public string shooterTag;
    public GameObject shooter;

    public void Setting(int str, int mag, string tag, GameObject owner)
    {
        atk = str;
        matk = mag;
        shooterTag = tag;
        shooter = owner;
    }
}

public class PlayerMecanimAnimationC : MonoBehaviour
{
    public Animator animator;
}

public class AIfriendC : MonoBehaviour
{
    public bool allowFollowing;
}
