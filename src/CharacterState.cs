/*
 * Defines what every character state must provide: type matching, event handling, move and skill
 * permission checks, and animation reset.
 */
using UnityEngine;
using UnityCommon;

public abstract class CharacterState<Type, U> : IState<U> where U : CharacterBase
{
    public abstract bool    KindOf(Type type);
    public abstract Type    GetType();
    public abstract void    OnEvent(U machine, string data);
    public abstract bool    IsCanMove();
    public abstract bool    IsCanSkill();
    public abstract void    ResetAnimat(U data);
};
