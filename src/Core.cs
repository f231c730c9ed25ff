// The namespace of the add-in's core pieces, which SectionDetails and SelectionSort use.
namespace Ixmevik.Core
{
}
