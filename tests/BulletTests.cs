using UnityEngine;
using Xunit;

public class BulletTests
{
    [Fact]
    public void BulletHitTakesHPAndLeavesBlood()
    {
        Host.Clear();
        GameObject zombie = (GameObject)Object.Instantiate(Resources.Load("Zombie"), new Vector3(0, 0, 5), Quaternion.identity);
        GameObject bullet = (GameObject)Object.Instantiate(Resources.Load("Bullet"), new Vector3(0, 0, 4), Quaternion.identity);
        Host.Touch(bullet, zombie);
        float lost = 1000 - zombie.GetComponent<IDamagable>().HP;
        Assert.InRange(lost, 30, 69);
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }
}
