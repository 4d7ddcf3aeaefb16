/*
 * Equips Peppa with a Halloween suit at start. The costume number stored by the first scene, minus
 * one, is cast to C_Enums.Suits, and the Suit with that name is looked up. Each of its items is
 * applied to Peppa's body-part renderers. Items follow the fixed order head, body, hand, item in
 * hand, shoe, and the hand and shoe items go to both left and right parts.
 */
#pragma warning disable 0219
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PeppaCustom
{
	public class SuitDatabase : MonoBehaviour
	{
        [Header("Peppa items")]
		public PeppaBodyParts itemsPeppa;
        [HideInInspector]
        public int allSuitsCount;
        [Header("Helloween suits base")]
        public List<Suit> allSuits = new List<Suit>();


        private void Start()
		{
            // For example, 44 becomes 43; if no suit has that enum value, the lookup falls back to
            // allSuits[4].
            int needSuitId = C_Scene3Controll.mv_need_suit - 1;
            C_Enums.Suits needSuit = (C_Enums.Suits) needSuitId;
            EquipSuit(needSuit);
		}

        private void OnValidate()
        {
            // When the list grows in the inspector, the new last entry is replaced with a fresh
            // Suit whose constructor fills in the five typed items.
            if (allSuitsCount < allSuits.Count)
            {
                allSuits.RemoveAt(allSuits.Count - 1);
                allSuits.Add(new Suit());
                allSuitsCount = allSuits.Count;
            }
            else if (allSuitsCount > allSuits.Count)
            {
                allSuitsCount = allSuits.Count;
            }
        }

        public void EquipSuit(C_Enums.Suits suitName)
        {
            Suit newSuit = GetSuitByName(suitName);
            // These indexes depend on the item order that the Suit constructor sets.
            StartCoroutine(EquipItem(itemsPeppa.head, newSuit.items[0]));
            StartCoroutine(EquipItem(itemsPeppa.body, newSuit.items[1]));
            StartCoroutine(EquipItem(itemsPeppa.hendLef, newSuit.items[2]));
            StartCoroutine(EquipItem(itemsPeppa.hendRight, newSuit.items[2]));
            StartCoroutine(EquipItem(itemsPeppa.itemInHend, newSuit.items[3]));
            StartCoroutine(EquipItem(itemsPeppa.legLeft, newSuit.items[4]));
            StartCoroutine(EquipItem(itemsPeppa.legRight, newSuit.items[4]));
        }
        private IEnumerator EquipItem(SpriteRenderer spriteRendererBodyPart, SuitItem item)
        {
            spriteRendererBodyPart.sprite = item.sprite;

            Transform currTransform = spriteRendererBodyPart.transform;
            // The sprite changes at once, but the transform values are applied one frame later.
            yield return null;
            Vector3 currPosition = currTransform.localPosition;
            // Only x and y are replaced; z position, x and y rotation, and z scale keep their
            // current values.
            currPosition.x = item.position.x;
            currPosition.y = item.position.y;
            currTransform.localPosition = currPosition;

            Vector3 currRotation = currTransform.localEulerAngles;
            currRotation.z = item.rotationZ;
            currTransform.localEulerAngles = currRotation;

            Vector3 currScale = currTransform.localScale;
            currScale.x = item.scale.x;
            currScale.y = item.scale.y;
            currTransform.localScale = currScale;
        }
        private Suit GetSuitByName(C_Enums.Suits suitName)
        {
            foreach (var item in allSuits)
                if (item.suitName == suitName)
                    return item;
            // This fallback needs at least five suits in the list.
            return allSuits[4];
        }
    }

    [System.Serializable]
    public class SuitItem
    {
        [HideInInspector]
        public string nametype;
        public Suit.suitItemType type;
        public Sprite sprite;
        public Vector2 position;
        public float rotationZ;
        public Vector2 scale;

        public SuitItem(Suit.suitItemType type)
        {
            this.type = type;
            nametype = type.ToString();
        }
    }

    [System.Serializable]
    public class Suit
    {
        public enum suitItemType
        {
            Head,
            Body,
            Shoe,
            ItemInHend,
            Hend
        }

        public C_Enums.Suits suitName;

        public List<SuitItem> items;

        public Suit()
        {
            // The order here defines the indexes EquipSuit uses: 0 head, 1 body, 2 hand, 3 item in
            // hand, 4 shoe.
            items = new List<SuitItem>(5)
            {
                new SuitItem(suitItemType.Head),
                new SuitItem(suitItemType.Body),
                new SuitItem(suitItemType.Hend),
                new SuitItem(suitItemType.ItemInHend),
                new SuitItem(suitItemType.Shoe),
            };
        }
    }

}
