/*
 * Spawns one dinosaur copy at this object's position when GM's target player is between 80 and 120
 * units away. Once that copy is destroyed, it arms itself to spawn again. Each frame it reads the
 * target from GM, picks a random type from those counted by saves.dino_unlocks, and clones the
 * matching prefab. The spawned and dino_spawned fields carry this state from frame to frame.
 */
using UnityEngine;



public class dino_spawner : MonoBehaviour {

    public Save_score saves;
    public Transform current_player; 

    public Game_Manager GM;
   
    public GameObject dino1;
    public GameObject dino2;
    public GameObject dino3;
    public GameObject dino4;
    public GameObject dino5;
    public GameObject dino6;
    public GameObject dino7;

    public bool spawned;
    public GameObject dino_spawned;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        current_player = GM.target_player;
        float dis = Vector3.Distance(current_player.position, transform.position);
        if (spawned==false&&dis>80f&&dis<120f)
        {
            spawned = true;

            // Random.Range with ints excludes the upper bound, so with dino_unlocks of 3 the id is
            // 1, 2 or 3.
            int id = Random.Range(1, saves.dino_unlocks+1);
            if (id==1 && saves.dino1){ dino_spawned = dino1; }
            if (id == 2 && saves.dino2) { dino_spawned = dino2; }
            if (id == 3 && saves.dino3) { dino_spawned = dino3; }
            if (id == 4 && saves.dino4) { dino_spawned = dino4; }
            if (id == 5 && saves.dino5) { dino_spawned = dino5; }
            if (id == 6 && saves.dino6) { dino_spawned = dino6; }
            // The >= test sends any id above 7 to the seventh prefab.
            if (id >=7  && saves.dino7) { dino_spawned = dino7; }

          

            // The clone replaces the prefab reference, so the else branch below watches the clone;
            // Unity's null check becomes true once the clone is destroyed.
            dino_spawned = Instantiate(dino_spawned, transform.position, transform.rotation) as GameObject;
            dino_spawned.SetActive(true);
        }
        else if(dino_spawned == null && spawned)
        {
            spawned = false;
        }

	}
}
