/*
 * Data holder for a Google Play Games event's count, id, name, description, image and visibility.
 */
using UnityEngine;


namespace Prime31
{
    public class GPGEvent
    {
        public long count;
        public string eventDescription;
        public string eventId;
        public string imageUrl;
        public string name;
        public bool visible;
    }
}
