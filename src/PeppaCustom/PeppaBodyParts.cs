/*
 * A serializable set of sprite renderers for a character's body parts. GetBodyPartByID maps ids 0
 * to 6 in declaration order, from head through hendRight, hendLef and itemInHend to legLeft. Any
 * other id, including a negative one, returns null.
 */
using UnityEngine;
using System;

namespace PeppaCustom
{
    [Serializable]
    public class PeppaBodyParts
    {
        public SpriteRenderer head;
        public SpriteRenderer body;
        public SpriteRenderer hendRight;
        public SpriteRenderer hendLef;
        public SpriteRenderer itemInHend;
        public SpriteRenderer legRight;
        public SpriteRenderer legLeft;

        public SpriteRenderer GetBodyPartByID(int id)
        {
            switch (id)
            {
                case 0:
                return head;

                case 1:
                return body;

                case 2:
                return hendRight;

                case 3:
                return hendLef;

                case 4:
                return itemInHend;

                case 5:
                return legRight;

                case 6:
                return legLeft;

                default:
                return null;
            }
        }
    }
}
