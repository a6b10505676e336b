/*
 * ScriptableObject asset that holds the game's data tables as serialized lists. Two read-only
 * views filter purchaseList by item type on every access.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonResources : ScriptableObject
{
    public List<CharacterList>       characterList;
    public List<CharacterList>       exCharacterList;
    public List<FoodList>            foodList;
    public List<FoodNumberList>      foodNumberList;
    public List<EvidenceList>        evidenceList;
    public List<EventList>           eventList;
    public List<DeadlyList>          deadlyList;
    public List<DramaStory>        growUpStory;
    public List<DramaStory>        evolutionStory;
    public List<EvolutionList>       evolutionList;
    public List<PurchaseList>        purchaseList;

    public List<PurchaseList> dpPurchaseList
    {
        get
        {
            // FindAll returns a new list, which is empty when no item has the DEKA_PT type.
            return this.purchaseList.FindAll(x => x.type == PurchaseItemType.DEKA_PT);
        }
    }

    public PurchaseList eventPtPurchase
    {
        get
        {
            // Returns only the first EVENT_PT entry, or the type's default when none matches.
            return this.purchaseList.Find(x => x.type == PurchaseItemType.EVENT_PT);
        }
    }
}
