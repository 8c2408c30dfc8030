// Stand-in for Prime31's CharacterController2D (outside code that no package serves): it moves its object by
// what it is given and stands it on top of any other BoxCollider2D below it.
using System;
using UnityEngine;

namespace Prime31
{
    public class CharacterController2D : MonoBehaviour
    {
        const float skinWidth = 0.02f;

        public event Action<RaycastHit2D> onControllerCollidedEvent;

        /// <summary>The move last made, per second.</summary>
        public Vector3 velocity;

        public bool isGrounded { get; private set; }

        public void move(Vector3 deltaMovement)
        {
            isGrounded = false;
            BoxCollider2D own = GetComponent<BoxCollider2D>();
            Bounds body = own.bounds;
            if (deltaMovement.y < 0)
                foreach (BoxCollider2D other in FindObjectsOfType<BoxCollider2D>())
                {
                    Bounds ground = other.bounds;
                    if (other == own || body.max.x + deltaMovement.x <= ground.min.x || body.min.x + deltaMovement.x >= ground.max.x
                        || body.min.y < ground.max.y - skinWidth || body.min.y + deltaMovement.y > ground.max.y)
                        continue;
                    deltaMovement.y = ground.max.y - body.min.y;
                    isGrounded = true;
                    onControllerCollidedEvent?.Invoke(new RaycastHit2D { normal = new Vector2(0, 1) });
                }
            transform.position += deltaMovement;
            if (Time.deltaTime > 0) velocity = deltaMovement / Time.deltaTime;
        }
    }
}
