// Stand-in for StrangeIoC's [Inject] and [PostConstruct] attributes: a field or property that the injector fills by its type; a method it calls once injection is done.
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InjectAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }
