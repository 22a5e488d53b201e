namespace Normenex.JalveRix.CSDK.IproPlus.JobDesign
{
}
