/*
 * Spawns particle prefabs as timed clones. Each public Emit method passes a prefab and a default
 * lifetime to EmitParticle. EmitParticle instantiates the prefab under the given parent at a local
 * position, records the clone in _listPar and starts a coroutine that destroys it when the
 * lifetime ends. Clear destroys everything still tracked at once. Fireworks run on Invoke timers:
 * a burst at a random spot every 0.2 seconds until StopInitFireWorks runs 30 seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ParticleController : MonoBehaviour 
{
    public GameObject bloodTrailParticle;
    public GameObject bloodTearParticle;
    public GameObject smokeParticle;
    public GameObject gearParticle;
    public GameObject bombParticle;
    public GameObject meteorParticle;
    public GameObject fireWorks;

    /// <summary>
    /// Holds clones that have not yet expired or been cleared. Remove and Clear both take entries
    /// out.
    /// </summary>
    List<GameObject> _listPar = new List<GameObject>();

    private void EmitParticle(GameObject obj, Transform parent, Vector3 position, float duration = 1.0f)
    {
        //Create
        GameObject clone = Instantiate(obj);
        // With a null parent, localPosition is the world position, which is how Bomb and the
        // fireworks place effects in world space.
        clone.transform.parent = parent;
        clone.transform.localPosition = position;
        clone.transform.localScale = Vector3.one;
        _listPar.Add(clone);

        //Remove after
        StartCoroutine(Remove(clone, duration));
    }
    IEnumerator Remove(GameObject par, float time)
    {
        yield return new WaitForSeconds(time);
        // If Clear ran first, the entry is already gone and List.Remove just returns false.
        _listPar.Remove(par);
        Destroy(par);
    }
    public void Clear()
    {
        // A clone destroyed elsewhere shows up as null, so each entry is checked before Destroy.
        for (int i = 0; i < _listPar.Count; i++)
        {
            if (_listPar[i] != null)
            {
                Destroy( _listPar[i] );
            }
        }
        _listPar.Clear();
    }

    //------------------------------------------------------------------    
    public void EmitBloodTrailParticle(Transform parent, Vector3 position, float duration = 12.0f)
    {
        EmitParticle(bloodTrailParticle, parent, position, duration);
    }
    public void EmitBloodTearParticle(Transform parent, Vector3 position, float duration = 1.5f)
    {
        EmitParticle(bloodTearParticle, parent, position, duration);
    }
    public void EmitSmokeParticle(Transform parent, Vector3 position, float duration = 7.0f)
    {
        EmitParticle(smokeParticle, parent, position, duration);
    }
    public void EmitGearParticle(Transform parent, Vector3 position, float duration = 1.5f)
    {
        EmitParticle(gearParticle, parent, position, duration);
    }
    public void EmitBombParticle(Transform parent, Vector3 position, float duration = 1.5f)
    {
        EmitParticle(bombParticle, parent, position, duration);
    }
    public void EmitMeteorParticle(Transform parent, Vector3 position, float duration = 1.5f)
    {
        EmitParticle(meteorParticle, parent, position, duration);
    }
    public void EmitFireWorksParticle()
    {
        // Picks a spot with x in [-50, 50] and y in [0, 50] on the z = 0 plane, with no parent and
        // the default 1-second lifetime.
        EmitParticle(fireWorks, null, new Vector3(Random.Range(-50.0f, 50.0f), Random.Range(0.0f, 50.0f), 0));
    }
    public void StartInitFireWorks()
    {
        //Effect
        CancelInvoke("EmitFireWorksParticle");
        // Cancelling first stops repeated calls from stacking several 0.2-second emitters.
        InvokeRepeating("EmitFireWorksParticle", 0.0f, 0.2f);
        Invoke("StopInitFireWorks", 30.0f);
    }
    /// <summary>
    /// CancelInvoke with no arguments drops every pending Invoke on this behaviour, including the
    /// 30-second stop when this runs early.
    /// </summary>
    public void StopInitFireWorks()
    {
        //Effect
        CancelInvoke();
    }
}
