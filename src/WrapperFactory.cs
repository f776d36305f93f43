/*
 * A delegate type for a parameterless function that returns a LitJson IJsonWrapper.
 */
using LitJson;

public delegate IJsonWrapper WrapperFactory();
