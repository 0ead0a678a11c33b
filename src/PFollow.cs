/*
 * Each frame sends the NavMeshAgent toward WayPointC and plays Walk or Idle depending on the
 * remaining distance. The skin material index is read from the "mat" key that PetScene.NextMat
 * saves.
 */
using UnityEngine;
using UnityEngine.AI;

public class PFollow : MonoBehaviour
{
    public SkinnedMeshRenderer CatC;
    public Material[] matCat;
    public Transform WayPointC;
    public NavMeshAgent agent;

    void Start()
    {
        agent = this.GetComponent<NavMeshAgent>();

        // GetInt returns 0 when "mat" has never been saved, so matCat[0] is the default.
        CatC.material = matCat[PlayerPrefs.GetInt("mat")];

    }

    void Update()
    {
        agent.SetDestination(WayPointC.position);

        if (agent.remainingDistance > 0.5f)
        {
            this.GetComponent<Animator>().Play("Walk");
        }
        // At exactly 0.5 neither branch runs, so the current animation keeps playing.
        if (agent.remainingDistance < 0.5f)
        {
            this.GetComponent<Animator>().Play("Idle");
        }
    }
}
