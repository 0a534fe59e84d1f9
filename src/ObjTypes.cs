/// <summary>The two kinds of combination row that Data.GetObjKombi looks for.</summary>
public enum ObjTypes { SceneKombination, InvKombination }
