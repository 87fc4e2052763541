/*
 * Moves the player sideways from raw horizontal input each frame, mirrors the sprite to face that
 * way and feeds the input size to the animator. TakeDamage lowers hp, floors it at zero and sends
 * it to the UI health bar. Damage and respawning both start the blink coroutine. SavePosition and
 * LoadPosition share savedPosition, so loading before any save moves the player to the zero
 * vector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float moveSpeed = 5f;
    public int hp = 100;

    private PartsScript partValue;
    public int partInv;
    private float input;
    private int layerMask;
    public Vector3 savedPosition;

    private Rigidbody2D rig;
    private Animator animator;
    private SpriteRenderer sprite;
    private UIManager ui;

    // Start is called before the first frame update
    void Start()
    {
        partValue = GameObject.FindWithTag("Part").GetComponent<PartsScript>();
        rig = gameObject.GetComponent<Rigidbody2D>();
        
        sprite = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        ui = GameObject.Find("GameManager").GetComponent<UIManager>();

        layerMask = LayerMask.GetMask("Floor");
    }

    // Update is called once per frame
    void Update()
    {
        input = Input.GetAxisRaw("Horizontal");
        // Only x is set; the current y velocity is kept, so falling and jumping stay with physics.
        rig.velocity = new Vector2(input * moveSpeed, rig.velocity.y);
        Flip(input);
        Animation(input);
    }

    void Flip(float input)
    {
        // At zero input neither branch runs, so the player keeps its last facing.
        if(input < 0)
        {
            transform.localScale = new Vector3(-0.5f, 0.5f, 1f);
        }
        else if(input > 0)
        {
            transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }
    }

    void Animation(float input)
    {
        animator.SetFloat("speed", Mathf.Abs(input));
    }

    public void TakeDamage(int damage)
    {
        hp -= damage;
        StartCoroutine("Cooldown");
        if (hp < 0)
            hp = 0;
        ui.UpdateHP(hp);
    }

    public void SavePosition() { savedPosition = transform.position; }
    public void LoadPosition()
    {
        transform.position = savedPosition;
        StartCoroutine("Cooldown");
    }

    IEnumerator Cooldown()
    {
        // Ten toggles 0.1 s apart leave the sprite as it started, after about one second.
        for (int i = 0; i < 10; i++)
        {
            sprite.enabled = !sprite.enabled;
            yield return new WaitForSeconds(0.1f);
        }
    }


}
