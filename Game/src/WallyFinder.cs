/*
 * Destroys its GameObject once the Animation fetched in Awake stops playing, checked every frame.
 */
using UnityEngine;

public class WallyFinder : MonoBehaviour
{
   Animation mAnimation;

   public void Awake()
   {
      mAnimation = GetComponent<Animation>();
   }

   public void Update()
   {
      if (!mAnimation.isPlaying)
      {
         Destroy(gameObject);
      }
   }
}
