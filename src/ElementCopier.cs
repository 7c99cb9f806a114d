using DG.Tweening;
using UnityEngine;

/// <summary>
/// Makes active copies of its content. Both copiers start their copy collapsed, and ProcessCopy
/// grows it to full scale.
/// </summary>
public class ElementCopier : MonoBehaviour
{
    [SerializeField] protected GameObject contentPrefab;

    public virtual GameObject Make(Vector3 position)
    {
        var copyObject = Instantiate(contentPrefab);
        copyObject.transform.position = position;
        copyObject.SetActive(true);
        ProcessCopy(copyObject);

        return copyObject;
    }

    protected void ProcessCopy(GameObject copyObject)
    {
        copyObject.transform.DOScale(Vector3.one, 0.3f);
    }
}
