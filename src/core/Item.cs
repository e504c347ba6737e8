/*
 * Base class for collectible items. Spawn places and activates the item, then runs idleCoroutine,
 * which keeps looping while _State stays true. The height overload searches for a free spot before
 * placing.
 */
using UnityEngine;
using fentarix.flying.controller;
using System.Collections;

namespace fentarix.flying.core {
    public class Item : MonoBehaviour {
        public enum Type
        {
            HEART
        }

        public Type type;
        private bool state;


        public virtual void Spawn(Vector2 pos)
        {
            this.transform.localPosition = pos;
            this.state = true;
            this.gameObject.SetActive(true);
            StartCoroutine(idleCoroutine());
        }
        
        public virtual void Spawn(int height)
        {
            Vector2 vec = new Vector2();
            
            while (true)
            {
                vec.x = Random.Range(-3.26f, 3.26f);
                vec.y = height;
                if (!Physics2D.Raycast(vec, Vector2.up))
                {
                    break;
                }
            }

            Spawn(vec);
        }

        public virtual void Destroy()
        { }

        public virtual void GetEvent()
        { }

        public virtual IEnumerator idleCoroutine()
        {
            WaitForEndOfFrame wait = new WaitForEndOfFrame();
            // Setting _State to false ends this loop on its next check.
            while (state)
            {
                yield return wait;
            }
        }

        public bool _State
        {
            get { return this.state; }
            set { this.state = value; }
        }
    }
}
