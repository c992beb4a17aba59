UPDATE DbVersion SET Major = 20, Minor = 0, Build = 13369;
