/*
 * Acts as a trigger marker in a map: each time it becomes visible, it writes to GameCt the effect
 * chosen by loaimoc. Values 1 and 3 start the tangxy and giamxy phases and record the marker's x,
 * and 2 and 4 mark their ends with the marker's position. Values 5 and 6 set dung, with 6 also
 * arming the win check at this x, and 7 to 9 clear the boat flags.
 */
using UnityEngine;

public class MocCameraScript : MonoBehaviour
{
     public int loaimoc;

    /// <summary>
    /// Unity calls this each time a renderer on this object becomes visible to any camera; in the
    /// editor this includes the Scene view camera. A loaimoc value outside 1 to 9 does nothing.
    /// </summary>
    void OnBecameVisible()
     {
          if (loaimoc==1)
         {
             GameCt.tangxy = true;
             GameCt.kttangxy = false;
             GameCt.vitribatdaulen = gameObject.transform.position.x;
             print("vitrilen"+GameCt.vitribatdaulen);
         } 
         if (loaimoc == 2)
         {
             GameCt.kttangxy = true;
             GameCt.vitriketthuclen = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
             print("vitriketthuc"+GameCt.vitriketthuclen);
         }
          if (loaimoc==3)
         {
           GameCt.giamxy = true;
             GameCt.ktgiamxy = false;
            GameCt.vitribatdauxuong = gameObject.transform.position.x;
            print("vitrilen"+GameCt.vitribatdauxuong);
         }
           if (loaimoc == 4)
         {
             GameCt.ktgiamxy = true;
            GameCt.vitriketthucxuong = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
             print("vitriketthucxuong"+GameCt.vitriketthucxuong);
         }
         if (loaimoc == 5)
         {
             GameCt.dung = true;
             print("vitriketthuc"+GameCt.dung);
         }
         if (loaimoc == 6)
         {
             GameCt.dung = true;
             GameCt.winmap = true;
            // ManagerScript.CheckWinMap compares the player's x against this value, so the win
            // fires once the player reaches the marker's x.
            GameCt.vitriwin = gameObject.transform.position.x;
         }
         if (loaimoc == 7)
         {
             GameCt.boat1 = false;
             GameCt.boat2 = false;
         }
         if (loaimoc == 8)
         {
             GameCt.boat1 = false;
             GameCt.boat2 = false;
         }
         if (loaimoc == 9)
         {
             GameCt.vuc = false;
             GameCt.boat1 = false;
             GameCt.boat2 = false;
         }
     }
}
