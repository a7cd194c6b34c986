// CActorObject is the name the field and emotion commands give the actors that CActorManager hands
// out: it is CActorBase itself, so casts both ways keep working.
global using CActorObject = CActorBase;
