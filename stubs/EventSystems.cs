// Stand-in for Unity's EventSystem: the selected object, which a click sets.
using System.Linq;

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void Awake()
        {
            current = this;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
            // A null selection throws here; Unity accepts null to clear the selection.
            foreach (ISelectHandler handler in selected.components.OfType<ISelectHandler>().ToList())
            {
                handler.OnSelect(new BaseEventData());
            }
        }
    }
}
