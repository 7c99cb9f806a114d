/*
 * Overrides Make so the requested position is ignored. The copy is spawned from contentPrefab at
 * endTarget's position times 100, collapsed to scale (0,0,1), activated and passed to ProcessCopy.
 * SetData puts the level progress and the target door into a new DataSource and then calls
 * AutoMake.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputDevice : OtherElementCopier
{
    [SerializeField] private Door targetDoor; 

    public override GameObject Make(Vector3 position)
    {
        var start    = endTarget.transform.position;
        var copyItem = Instantiate(contentPrefab);
        // Each coordinate is multiplied by 100, so an endTarget at (1,2,0) places the copy at
        // (100,200,0).
        copyItem.transform.position = start * 100f;
        copyItem.transform.localScale = Vector3.forward;
        copyItem.SetActive(true);
        ProcessCopy(copyItem);

        return copyItem;
    }

    public void SetData(LevelProgressInfo info)
    {
        dataSource = new DataSource();
        dataSource.AddData("info"    , info);
        dataSource.AddData("door"    , targetDoor);
        AutoMake();
    }
}
