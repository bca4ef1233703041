/*
 * Scatters random buildings over this tile at fixed local spots and keeps a 5 by 5 grid of tagged
 * map blocks, spaced 1000 units apart and centred on this object. Awake collects the blocks and
 * fills the spot table, and Start spawns buildings and then looks up landBlock. Reposition needs
 * landBlock from Start: it snaps every block not already on a grid cell into the first free cell,
 * then moves landBlock here. DeleteBuildings destroys every child, so GenerateBuildings can run
 * again on a clear tile.
 */
using UnityEngine;

public class mapGenerator : MonoBehaviour {

    public GameObject building;
    public Material[] mats;

    /// <summary>
    /// Found once in Awake, so only objects tagged "mapblock" that exist and are active at that
    /// moment take part in Reposition.
    /// </summary>
    GameObject[] blocks;
    /// <summary>
    /// Grid cell flags indexed 10*j+k with j and k from 1 to 5, so only indices 11 to 55 are used;
    /// 60 slots cover that range.
    /// </summary>
    int[] freepos;
    /// <summary>
    /// Parallel to blocks: 1 once that block already sits on a grid cell in the current Reposition
    /// call.
    /// </summary>
    int[] freeblock;
    /// <summary>
    /// Local building spots; only indices 0 to 56 are assigned, and the last three keep the zero
    /// vector.
    /// </summary>
    Vector3[] buildPos;

    Transform landBlock;

	// Use this for initialization
	void Awake () {
        blocks = GameObject.FindGameObjectsWithTag("mapblock");
        freepos = new int[60];
        freeblock = new int[blocks.Length];

        buildPos = new Vector3[60];

        //Square

        buildPos[0] = new Vector3(-450, 0, 450);
        buildPos[1] = new Vector3(-320, 0, 450);
        buildPos[2] = new Vector3(-450, 0, 320);
        buildPos[3] = new Vector3(-320, 0, 320);

        buildPos[4] = new Vector3(450, 0, -450);
        buildPos[5] = new Vector3(320, 0, -450);
        buildPos[6] = new Vector3(450, 0, -320);
        buildPos[7] = new Vector3(320, 0, -320);

        buildPos[8] = new Vector3(450, 0, 450);
        buildPos[9] = new Vector3(320, 0, 450);
        buildPos[10] = new Vector3(450, 0, 320);
        buildPos[11] = new Vector3(320, 0, 320);

        buildPos[12] = new Vector3(-450, 0, -450);
        buildPos[13] = new Vector3(-320, 0, -450);
        buildPos[14] = new Vector3(-450, 0, -320);
        buildPos[15] = new Vector3(-320, 0, -320);

        //Single Blocks

        buildPos[16] = new Vector3(-390, 0, 170);
        buildPos[17] = new Vector3(-390, 0, -170);
        buildPos[18] = new Vector3(-390, 0, 60);
        buildPos[19] = new Vector3(-390, 0, -60);

        buildPos[20] = new Vector3(390, 0, 170);
        buildPos[21] = new Vector3(390, 0, -170);
        buildPos[22] = new Vector3(390, 0, 60);
        buildPos[23] = new Vector3(390, 0, -60);

        buildPos[24] = new Vector3(170, 0, -390);
        buildPos[25] = new Vector3(-170, 0, -390);
        buildPos[26] = new Vector3(60, 0, -390);
        buildPos[27] = new Vector3(-60, 0, -390);

        buildPos[28] = new Vector3(170, 0, 390);
        buildPos[29] = new Vector3(-170, 0, 390);
        buildPos[30] = new Vector3(60, 0, 390);
        buildPos[31] = new Vector3(-60, 0, 390);

        //Middle

        buildPos[32] = new Vector3(-150, 0, 150);
        buildPos[33] = new Vector3(-60, 0, 150);
        buildPos[34] = new Vector3(0, 0, 150);
        buildPos[35] = new Vector3(60, 0, 150);
        buildPos[36] = new Vector3(150, 0, 150);

        buildPos[37] = new Vector3(-150, 0, 60);
        buildPos[38] = new Vector3(-60, 0, 60);
        buildPos[39] = new Vector3(0, 0, 60);
        buildPos[40] = new Vector3(60, 0, 60);
        buildPos[41] = new Vector3(150, 0, 60);

        buildPos[42] = new Vector3(-150, 0, 0);
        buildPos[43] = new Vector3(-60, 0, 0);
        buildPos[44] = new Vector3(0, 0, 0);
        buildPos[45] = new Vector3(60, 0, 0);
        buildPos[46] = new Vector3(150, 0, 0);

        buildPos[47] = new Vector3(-150, 0, -60);
        buildPos[48] = new Vector3(-60, 0, -60);
        buildPos[49] = new Vector3(0, 0, -60);
        buildPos[50] = new Vector3(60, 0, -60);
        buildPos[51] = new Vector3(150, 0, -60);

        buildPos[52] = new Vector3(-150, 0, -150);
        buildPos[53] = new Vector3(-60, 0, -150);
        buildPos[54] = new Vector3(0, 0, -150);
        buildPos[55] = new Vector3(60, 0, -150);
        buildPos[56] = new Vector3(150, 0, -150);
    }

    void Start()
    {
        GenerateBuildings();

        landBlock = GameObject.Find("landBlock").transform;
    }

    public void Reposition()
    {
        // Both flag arrays are cleared first so a previous layout does not count as occupied.
        for (int i = 0; i < blocks.Length; i++) freeblock[i] = 0;
        for (int i = 0; i < freepos.Length; i++) freepos[i] = 0;

        for (int i = 0; i < blocks.Length; i++)
        {
            bool found = false;
            for (int j = 1; j < 6; j++)
            {
                for (int k = 1; k < 6; k++)
                {
                    // Cell offsets are (j-3)*1000 and (k-3)*1000, for example j=1, k=5 gives
                    // (-2000, 0, 2000) and index 15. Unity's Vector3 == compares approximately,
                    // not bit for bit.
                    if(blocks[i].transform.position == transform.position + new Vector3((j-3)*1000, 0, (k-3)*1000))
                    {
                        freepos[10*j+k] = 1;
                        found = true;
                    }
                }
            }
            if (found) freeblock[i] = 1;
        }
        // Second pass moves only blocks that matched no cell.
        for(int i = 0; i < blocks.Length; i++)
        {
            if(freeblock[i] == 0)
            {
                bool found = false;
                for(int j = 1; j < 6; j++)
                {
                    for(int k = 1; k < 6; k++)
                    {
                        // The !found test keeps the first free cell in j then k order; later free
                        // cells are skipped. With no free cell left, the block stays where it is.
                        if (!found && freepos[10 * j + k] == 0)
                        {
                            blocks[i].transform.position = (transform.position + new Vector3((j - 3) * 1000, 0, (k - 3) * 1000));
                            freepos[10 * j + k] = 1;
                            found = true;
                        }
                    }
                }
            }
        }

        // landBlock is assigned in Start, so Reposition must not be called before Start has run.
        landBlock.position = transform.position;
    }

    public void GenerateBuildings()
    {
        // Stopping three short of the array length skips the three unassigned zero entries.
        for(int i = 0; i < buildPos.Length-3; i++)
        {
            // Each spot gets a building with about a 10% chance.
            if(Random.Range(0f, 1f) > 0.9f)
            {
                GameObject obj = Instantiate(building, transform.position, Quaternion.identity) as GameObject;
                obj.transform.SetParent(transform);
                // These are the int overloads of Random.Range, whose maximum is exclusive, so
                // jitter runs from -30 to 29 and from -50 to 49.
                obj.transform.localPosition = buildPos[i] + new Vector3(Random.Range(-30, 30), Random.Range(-50, 50), Random.Range(-30, 30));
                obj.transform.localScale = new Vector3(Random.Range(0.5f, 1.5f), 1, Random.Range(0.5f, 1.5f));
                // Each building needs a child named Plane001 with a Renderer, and mats must not be
                // empty.
                obj.transform.Find("Plane001").GetComponent<Renderer>().material = mats[Random.Range(0, mats.Length)];
            }
        }
    }

    public void DeleteBuildings()
    {
        // Destroy takes effect at the end of the frame, so childCount and child indices stay
        // stable while this loop runs.
        for (int i = 0; i < transform.childCount; i++)
            Destroy(transform.GetChild(i).gameObject);
    }
}
