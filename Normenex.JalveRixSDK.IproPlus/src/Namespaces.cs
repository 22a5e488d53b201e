/*
 * Namespaces that the wrapper files import; they hold no type of their own in this assembly.
 */
namespace Normenex.JalveRix.CSDK.IproPlusCLib { }
namespace Normenex.JalveRix.CSDK.Exceptions { }
namespace Normenex.JalveRix.CSDK.ArgumentTypes { }
namespace ComEx { }
