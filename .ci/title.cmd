# Start: Logo, then Title; a touch goes to Main.
wait 4
show
tap Title/TouchArea
wait 3
show
quit
