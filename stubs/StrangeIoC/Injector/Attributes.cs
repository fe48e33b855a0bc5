// Stand-in for StrangeIoC's [Inject] attribute: marks a field or property that the injector fills by its type.
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InjectAttribute : Attribute { }
