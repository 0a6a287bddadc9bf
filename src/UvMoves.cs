/*
 * Scrolls the main texture of this object's renderer at speed per second in one of four
 * directions, wrapping the offset into the 0 to 1 range.
 */
using UnityEngine;

public class UvMoves : MonoBehaviour {

	Renderer ren; 
	public float speed = 0.005f;
	public int direction = 3;

	// Use this for initialization
	void Start () {
		ren = GetComponent<Renderer>();
	}

	void GetPosition(int d, Renderer rn)
	{
		float	pos = 0f;
		// Branches on the direction field. Values other than 0 to 3 leave the offset unchanged.
		switch( direction )
		{	// 方向により処理を分岐
			case 0:	// 上
				pos = rn.material.mainTextureOffset.y - speed * Time.deltaTime;
				// Subtracting the floor wraps the offset into [0,1). With speed 0.005 and a
				// one-second step, 0.002 - 0.005 = -0.003 becomes 0.997.
				pos -= Mathf.Floor(pos);

				rn.material.mainTextureOffset = new Vector2 ( rn.material.mainTextureOffset.x, pos );
				break;
			case 1:	// 左
				pos = rn.material.mainTextureOffset.x - speed * Time.deltaTime;
				pos -= Mathf.Floor(pos);

				rn.material.mainTextureOffset = new Vector2 ( pos, rn.material.mainTextureOffset.y );
				break;			
			case 2:	// 下
				pos = rn.material.mainTextureOffset.y + speed * Time.deltaTime;
				pos -= Mathf.Floor(pos);

				rn.material.mainTextureOffset = new Vector2 ( rn.material.mainTextureOffset.x, pos );
				break;
			case 3:	// 右
				pos = rn.material.mainTextureOffset.x + speed * Time.deltaTime;
				pos -= Mathf.Floor(pos);

				rn.material.mainTextureOffset = new Vector2 ( pos, rn.material.mainTextureOffset.y );
				break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// レンダラーがある場合
		if (ren != null)
		{
			GetPosition (direction,ren);
		}
	}
}
