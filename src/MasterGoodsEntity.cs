/*
 * ScriptableObject data: named sheets of goods rows, each with ids, name and description keys,
 * counts, a registeredStore flag and separate App Store and Google Play product id strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MasterGoodsEntity : ScriptableObject {

  public List<Sheet> sheets = new List<Sheet>();

  [Serializable]
  public class Sheet {
    public string name = string.Empty;
    public List<Param> list = new List<Param>();
  }

  [Serializable]
  public class Param {
    public int id;
    public int itemId;
    public string nameKey;
    public int productType;
    public string storeItemId;
    public string appStoreProductId;
    public string googlePlayProductId;
    public bool registeredStore;
    public int count;
    public int amount;
    public string descriptionKey;
  }
}
