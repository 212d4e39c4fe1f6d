// Stand-in for the CnControls touch-controls plug-in: GameController names its namespace, and nothing in it is called.
namespace CnControls { }
