/*
 * Holds a serializable copy of a Google+ person or actor: ID, profile URL, image URL and display
 * name. Each constructor copies the same four values from a Person, an activity actor or a comment
 * actor. This gives all three sources one shape, and the empty constructor serves serializers.
 */
using System;
using Google.Apis.Plus.v1.Data;

namespace GmailNotifierPro
{
    [Serializable]
    public class GPlusEntity
    {
        public GPlusEntity()
        { }

        public GPlusEntity(Person person)
        {
            ID = person.Id;
            Url = person.Url;
            // Reads through Image, so a source whose Image is null throws NullReferenceException.
            ImageUrl = person.Image.Url;
            DisplayName = person.DisplayName;
        }

        public GPlusEntity(Google.Apis.Plus.v1.Data.Activity.ActorData actor)
        {
            ID = actor.Id;
            Url = actor.Url;
            ImageUrl = actor.Image.Url;
            DisplayName = actor.DisplayName;
        }

        public GPlusEntity(Google.Apis.Plus.v1.Data.Comment.ActorData actor)
        {
            ID = actor.Id;
            Url = actor.Url;
            ImageUrl = actor.Image.Url;
            DisplayName = actor.DisplayName;
        }

        public string ID { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string DisplayName { get; set; }
    }
}
