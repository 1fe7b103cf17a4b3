/*
 * Abstract base: subclasses implement an action and report their HandlerCache type.
 */
using System;

public abstract class Handler {

    public abstract void Action();

    public abstract HandlerCache.HandlerType GetHandlerType();
}
