using UnityEngine;
using Xunit;

public class EngineSmoke : SceneTest
{
	[Fact]
	public void Math()
	{
		var q = Quaternion.Euler(10, 20, 30);
		var e = q.eulerAngles;
		Assert.Equal(10, e.x, 2); Assert.Equal(20, e.y, 2); Assert.Equal(30, e.z, 2);
		Assert.Equal(-0.7071, Quaternion.Euler(-90, 0, 0).x, 3);
		var l = Quaternion.LookRotation(new Vector3(1, 0, 1));
		var f = l * Vector3.forward;
		Assert.Equal(0.7071, f.x, 3); Assert.Equal(0.7071, f.z, 3);
		Assert.Equal(45, l.eulerAngles.y, 2);
		var e2 = Quaternion.Euler(-30, 250, 0).eulerAngles;
		Assert.Equal(330, e2.x, 2); Assert.Equal(250, e2.y, 2);
		var p = Obj("p"); p.transform.position = new Vector3(1, 0, 0); p.transform.rotation = Quaternion.Euler(0, 90, 0);
		var c = Obj("c", true, p); c.transform.localPosition = new Vector3(0, 0, 1);
		Assert.Equal(2, c.transform.position.x, 3);
		c.transform.parent = null;
		Assert.Equal(2, c.transform.position.x, 3);
	}
}
