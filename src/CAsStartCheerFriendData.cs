/*
 * A friend entry with exactly the rival entry's fields, kept as its own type for the friend lists.
 */
using System;

[Serializable]
public class CAsStartCheerFriendData : CAsStartCheerRivalData
{

}
