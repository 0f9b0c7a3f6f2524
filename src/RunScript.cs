/*
 * A physics-driven runner enemy. Each fixed step it either walks along its facing at speed, or,
 * once grounded after entering a "JumpOrRotate" trigger, takes one random action. Ground
 * collisions while falling mark it grounded and stop it, and water ground swaps it for a splash. A
 * hero bullet adds score and starts the Die coroutine. Touching the object named "HeroCheck" calls
 * that object's Die(false).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunScript : MonoBehaviour
{
    // 是否死亡
    private bool isDie;

    /// <summary>
    /// 是否 随机下一步操作
    /// </summary>
    private bool isRandomNext;

    /// <summary>
    /// 是否在地上
    /// </summary>
    public bool isGround = true;

    /// <summary>
    /// 是否朝右
    /// </summary>
    public bool isMoveRight = true;

    /// <summary>
    /// 刚体
    /// </summary>
    Rigidbody2D rigid2D;

    /// <summary>
    /// 移动速度
    /// </summary>
    public float speed = 0.0f;

    /// <summary>
    /// 第一个 跳跃的力量
    /// </summary>
    public float jumpPower1 = 2;

    /// <summary>
    /// 第二个 跳跃的力量
    /// </summary>
    public float jumpPower2 = 3;


    void Start()
    {
        // Every other method reads rigid2D, and Unity runs Start before the first FixedUpdate.
        rigid2D = GetComponent<Rigidbody2D>();
    }

    //固定刷新
    void FixedUpdate()
    {
        // 死了的时候 就不再处理了
        if (isDie) return;

        // A trigger met mid-air only sets the flag, so the random action waits until landing.
        if (isGround && isRandomNext)
        {
            // The flag is cleared first so one trigger yields exactly one random action.
            this.isRandomNext = false;
            RandomNext();
        }
        else
        {
            // After either branch, x scale becomes -1 only for negative x velocity, so standing
            // still faces right.
            Move();
        }

        // 调整小怪朝向
        transform.localScale = new Vector3(rigid2D.velocity.x < 0 ? -1 : 1, 1, 1);
    }

    /// <summary>
    /// 触发开始
    /// </summary>
    /// <param name="coll"></param>
    void OnTriggerEnter2D(Collider2D coll)
    {

        // 如果 触发物体是 变身拿的左右跳的东西 会 启动随机下一步操作
        if (coll.gameObject.tag == "JumpOrRotate") isRandomNext = true;

        //判断碰到了什么东西
        if (coll.gameObject.tag.Equals("HeroBullet"))
        {
            // Score is added before the readiness and hero-death checks below, so those checks
            // never block it.
            HeroInfo.Score += HeroInfo.RunnerScore;
            //播放死亡动画
            StartCoroutine(Die(0.2f));
        }

        // 判断是否 可以开始检查
        if (!HeroInfo.IsReadly) return;
        // These returns only skip the hero-contact check; the flag and bullet handling above have
        // already run.
        if (HeroInfo.IsDie) return;

        // 胡子叔叔检查 碰到怪
        if (coll.gameObject.name == "HeroCheck")
        {
            coll.gameObject.GetComponent<HeroCheckScript>().Die(false);
        }
    }

    /// <summary>
    /// 碰撞开始
    /// </summary>
    /// <param name="coll"></param>
    void OnCollisionEnter2D(Collision2D coll)
    {
        //判断小怪是否碰到了普通地面
        if (coll.gameObject.tag.Equals("Ground") || coll.gameObject.tag.Equals("GroundMoveDown")
            || coll.gameObject.tag.Equals("WaterGround"))
        {
            //减少小怪左右乱跳
            if (rigid2D.velocity.y <= 0.001f)
            {
                // The y velocity limit means ground touched while rising is ignored, so grounding
                // happens only when falling or resting.
                isGround = true;
                this.GetComponent<Animator>().SetTrigger("run");
                // The next Move restores x to plus or minus speed.
                rigid2D.velocity = new Vector2(0f, 0f);

                if (coll.gameObject.tag.Equals("WaterGround"))
                {
                    GameObject waterPreafb = Resources.Load<GameObject>("Prefab/WaterAnimation");
                    GameObject waterGo = Instantiate(waterPreafb);
                    Vector3 waterPosition = this.gameObject.transform.position;
                    // The splash keeps the enemy's x and z, but its y is the ground's y plus the
                    // height offset.
                    waterPosition.y = coll.gameObject.transform.position.y + HeroInfo.WaterAnimationHeight;
                    waterGo.transform.position = waterPosition;
                    Destroy(this.gameObject);
                }
            }
        }
    }




    /// <summary>
    /// 随机下一步操作
    /// </summary>
    private void RandomNext()
    {
        //产生随机数1到5
        float rand = UnityEngine.Random.Range(1f, 5f);

        // Range gives a float in [1,5]. For example, 1.5 turns around, 3.2 calls Jump(true), and
        // 4.7 calls Jump(false), giving roughly 1/4, 1/2 and 1/4 chances.
        if (rand < 2)
        {
            isMoveRight = !isMoveRight;
            // isGround is true here, so the new direction takes effect immediately.
            Move();
        }
        else if (rand < 4)
        {
            Jump(true);
        }
        else
        {
            Jump(false);
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    private void Move()
    {
        if (isGround)
        {
            rigid2D.velocity = new Vector2(isMoveRight ? speed : -speed, rigid2D.velocity.y);
        }
    }

    /// <summary>
    /// 跳
    /// </summary>
    /// <param name="jump1">是否使用第一个跳跃的力量</param>
    private void Jump(bool jump1)
    {
        // Move does nothing until a falling ground contact sets isGround again.
        isGround = false;
        this.GetComponent<Animator>().SetTrigger("jump");
        Vector2 v = rigid2D.velocity;
        // Velocity is set, not added. With defaults (speed 0, jumpPower1 2), Jump(true) rises
        // straight up at 2.
        v.y = jump1 ? jumpPower1 : jumpPower2;
        v.x = isMoveRight ? speed : -speed;
        rigid2D.velocity = v;
    }


    /// <summary>
    /// 小怪死亡
    /// </summary>
    /// <param name="delay">延迟</param>
    IEnumerator Die(float delay)
    {
        // Set first so FixedUpdate stops steering.
        isDie = true;
        this.GetComponent<Animator>().SetTrigger("die");
        //给小怪一个方向的力让小怪飞起来
        Vector2 velocity = new Vector2(transform.localScale.x > 0 ? -1 : 1, HeroInfo.DieFlySpeed);

        // Horizontal push opposes facing. A scale x of 1 gives x velocity -1.
        GetComponent<Rigidbody2D>().velocity = velocity;
        //让小怪死亡之后不再触发逻辑
        Destroy(GetComponent<BoxCollider2D>());

        //实在是想不出好方法，延迟一点点
        yield return new WaitForSeconds(delay);
        //生成 烟花 对象
        GameObject prefb = Resources.Load<GameObject>("Prefab/Explosive");
        // The explosion spawns where the enemy is after the delay, just before it is destroyed.
        GameObject go = GameObject.Instantiate(prefb);
        //烟花的位置是小怪的位置
        go.transform.position = transform.position;

        //销毁自身
        Destroy(gameObject);
    }

}
