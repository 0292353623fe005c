using UnityEngine;
using System.Collections;
[System.Serializable]
public class Mine : MonoBehaviour
{

    public Transform explosionPrefab;
    public bool exploded = false;

    public IEnumerator OnCollisionEnter(Collision col)
    {
        if (exploded == false && col.gameObject.name == "SUV(Clone)")
        {
            exploded = true;
            // Construct an explosion through the contacts of the collision
            ContactPoint contact = col.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            Instantiate(explosionPrefab, pos, rot);
            // Play sound
            audio.Play();
            // These are bad practise but move the mine up a little bit due to cut off issues. .
            gameObject.transform.Translate(new Vector3(0, 0.1f, 0));
            // We wait for one second here, so that the sound effect and explosion effect can have time before we destroy them.
            yield return new WaitForSeconds(1);
            Destroy(gameObject);
        }
    }
}
